/*
 * Delivers tiny-id create and find results to an ITinyIdCallback. The id string and an exception
 * built from the "exception" table are both read before dispatch. Each of the two callbacks
 * therefore gets the same pair. The exception is null when that table is null, and other method
 * names are ignored.
 */
using Evsarix;
using System.Collections;
using UnityEngine;

namespace Evsarix.TinyId
{
	public class TinyIdUnityMessageHandler : IEvsarixCallbackUnityMessageHandler
	{
		public TinyIdUnityMessageHandler ()
		{
		}

		public static TinyIdException ToException(Hashtable e)
		{
			TinyIdException exception = null;
			if (e != null)
			{
				string reason = e.OptString("reason");
				exception = new TinyIdException(reason);
			}
			
			return exception;
		}

		public void HandleMessage (EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback)
		{
			if (evsarixCallback is ITinyIdCallback)
			{
				ITinyIdCallback tinyIdCallback = evsarixCallback as ITinyIdCallback;

				string tinyId = evsarixUnityMessage.Params.OptString("tinyId");
				TinyIdException exception = ToException (evsarixUnityMessage.Params.OptTable("exception"));

				switch(evsarixUnityMessage.Method)
				{	
					case "onTinyIdCreate":
						tinyIdCallback.OnTinyIdCreate(tinyId, exception);
						break;
					case "onTinyIdFind":
						tinyIdCallback.OnTinyIdFind(tinyId, exception);
						break;
				}
			}
		}
	}
}
