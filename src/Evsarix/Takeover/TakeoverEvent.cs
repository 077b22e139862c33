/*
 * Plain data holder for one takeover event: nullable first and last flags, a cargo table and an
 * event name, with a ToString for logging.
 */
using System.Collections;

namespace Evsarix.Takeover
{

	public class TakeoverEvent
	{
		/// <summary>
		/// Sets both flags to false rather than leaving them null; Cargo and Event stay null.
		/// </summary>
		public TakeoverEvent()
		{
			IsFirst = false;
			IsLast = false;
		}

		public TakeoverEvent (bool? isFirst, bool? isLast, Hashtable cargo, string eventName)
		{
		    IsFirst = isFirst;
			IsLast = isLast;
			Cargo = cargo;
			Event = eventName;
		}

		public bool? IsFirst { get; set; }

		public bool? IsLast { get; set; }

		public Hashtable Cargo { get; set; }
		
		public string Event { get; set; }
		
		public override string ToString ()
		{
			return string.Format ("[TakeoverEvent: IsFirst={0}, IsLast={1}, Cargo={2}, Event={3}]", IsFirst, IsLast, Cargo, Event);
		}
		
	}
}
