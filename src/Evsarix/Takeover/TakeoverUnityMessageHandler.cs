/*
 * Routes takeover messages to an ITakeoverCallback by method name. For each of the five known
 * methods it builds a fresh TakeoverEvent from the message's "takeoverEvent" table. Only the fail
 * message also gets a TakeoverException, built from the "exception" table. Messages for other
 * callback types, or with unknown method names, are dropped without effect.
 */
using Evsarix;
using System;
using System.Collections;

namespace Evsarix.Takeover
{
	public class TakeoverUnityMessageHandler : IEvsarixCallbackUnityMessageHandler
	{
		public TakeoverUnityMessageHandler ()
		{
		}

		/// <summary>
		/// Exception's Factory Method
		/// </summary>
		public static TakeoverException ToException(Hashtable e)
		{
			// Starts as null and stays null when the table is null, so the caller gets no
			// exception object rather than an empty one.
			TakeoverException exception = null;
			if (e != null)
			{
				exception = new TakeoverException(e.OptString("reason"));
			}
			return exception;
		}

		public void HandleMessage(EvsarixCallbackUnityMessage evsarixCallbackUnityMessage, IEvsarixCallback evsarixCallback)
		{
			if (evsarixCallback is ITakeoverCallback)
			{
				var callback = evsarixCallback as ITakeoverCallback;
				switch (evsarixCallbackUnityMessage.Method)
				{
				case "onTakeoverRequestStart":
					callback.OnTakeoverRequestStart(extractTakeoverEvent(evsarixCallbackUnityMessage));
					break;
				// The message name "onTakeoverLoad" maps to OnTakeoverLoaded, and
				// "onTakeoverRequestEnd" maps to OnTakeoveRequestEnd, so the wire names and the
				// callback names do not match one for one.
				case "onTakeoverLoad":
					callback.OnTakeoverLoaded(extractTakeoverEvent(evsarixCallbackUnityMessage));
					break;
				case "onTakeoverDismiss":
					callback.OnTakeoverDismiss(extractTakeoverEvent(evsarixCallbackUnityMessage));
					break;
				case "onTakeoverFail":
					callback.OnTakeoverFail(extractTakeoverEvent(evsarixCallbackUnityMessage), ToException (evsarixCallbackUnityMessage.Params.OptTable("exception")));
					break;
				case "onTakeoverRequestEnd":
					callback.OnTakeoveRequestEnd(extractTakeoverEvent(evsarixCallbackUnityMessage));
					break;
				}
			}
		}
		
		/// <summary>
		/// Reads isFirst, isLast, event and cargo from the nested table. The flags go straight into
		/// the four-argument constructor, which does not apply the false defaults of the
		/// parameterless one.
		/// </summary>
		private TakeoverEvent extractTakeoverEvent(EvsarixCallbackUnityMessage evsarixCallbackUnityMessage)
		{
			Hashtable takeoverEventTable = evsarixCallbackUnityMessage.Params.OptTable("takeoverEvent");
			var isFirst = takeoverEventTable.OptBool("isFirst");
			var isLast = takeoverEventTable.OptBool("isLast");
			var eventName = takeoverEventTable.OptString("event");
			var cargo = takeoverEventTable.OptTable("cargo");
			return new TakeoverEvent (isFirst, isLast, cargo, eventName);
		}
	}
}
