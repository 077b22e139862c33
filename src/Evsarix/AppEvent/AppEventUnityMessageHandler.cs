/*
 * Routes a Unity message to an app-event callback: only when the callback implements
 * IAppEventCallback and the message method is "onEvent" are the event name and argument table read
 * and passed to OnEvent.
 */
using System.Collections;

namespace Evsarix.AppEvent
{
	public class AppEventUnityMessageHandler : IEvsarixCallbackUnityMessageHandler
	{	
		public AppEventUnityMessageHandler ()
		{

		}
		
		public void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback)
		{
			if (evsarixCallback is IAppEventCallback)
			{	
				IAppEventCallback appEventCallback = evsarixCallback as IAppEventCallback;
				switch(evsarixUnityMessage.Method)
				{
					// Missing keys give null for both values, which are passed on unchecked; any
					// other method name is ignored.
					case "onEvent":		string eventName = evsarixUnityMessage.Params.OptString("eventName", null);
										Hashtable args = evsarixUnityMessage.Params.OptTable("args", null);
										appEventCallback.OnEvent(eventName, args);
										break;
				}
			}
		}   
	}
	
}
