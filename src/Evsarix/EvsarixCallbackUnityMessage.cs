/*
 * Wraps one decoded message hashtable and exposes its "method", "objectGroupId", "params",
 * "handler" and "interface" entries as typed properties. Each getter returns null when the table
 * is null, when the key is absent, or when the stored value has another type, because "as" yields
 * null instead of throwing. EvsarixCallbackCenter uses HandlerClassName to pick a handler type and
 * ObjectGroupId to find the registered callback.
 */
using UnityEngine;
using System.Collections;

namespace Evsarix
{
	/// <summary>
	/// Model of Unity message representation.
	/// </summary>
	public class EvsarixCallbackUnityMessage
	{

		public EvsarixCallbackUnityMessage (Hashtable msgHash)
		{
			MsgHashtable = msgHash;
		}

			/// <summary>
			/// Gets the message hashtable.
			/// </summary>
			/// <value>The message hashtable.</value>
		public Hashtable MsgHashtable {
			get;
			private set;
		}


		public string Method{
			get{
				if(MsgHashtable!= null && MsgHashtable.ContainsKey("method"))
					return MsgHashtable["method"] as string;
				return null;
			}
		}
		
		public string ObjectGroupId{
			get{
				if(MsgHashtable!= null && MsgHashtable.ContainsKey("objectGroupId"))
					return MsgHashtable["objectGroupId"] as string;
				return null;
			}
		}
		
		public Hashtable Params{
			get{
				if(MsgHashtable!= null && MsgHashtable.ContainsKey("params"))
					return MsgHashtable["params"] as Hashtable;
				return null;
			}
		}

		/// <summary>
		/// The "handler" entry must be a type name that Reflection.getType can resolve; otherwise
		/// the message is only logged and dropped.
		/// </summary>
		public string HandlerClassName{
			get{
				if(MsgHashtable!= null && MsgHashtable.ContainsKey("handler"))
					return MsgHashtable["handler"] as string;
				return null;
			}
		}
		
		public string Interface{
			get{
				if(MsgHashtable!= null && MsgHashtable.ContainsKey("interface"))
					return MsgHashtable["interface"] as string;
				return null;
			}
		}

		public override string ToString ()
		{
			return string.Format ("[EvsarixUnityMessage: Method={0}, ObjectGroupId={1}, HandlerClassName={2}, Interface={3}]", Method, ObjectGroupId, HandlerClassName, Interface);
		}
	}
}
