using UnityEngine;
/// <summary>
/// Unity message handler of Evsarix callback.
/// </summary>
namespace Evsarix.CrashReport{
	public class CrashReportUnityMessageHandler : IEvsarixCallbackUnityMessageHandler
	{
		/// <summary>
		/// The switch on method name ignores unknown methods, so new native methods need a case
		/// here before they reach the callback.
		/// </summary>
		public void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback){
			
			// Each Unity message handler is created for each message on each EvsarixCallback interface.
			// So each unity message handler handles the calling of one or several method of a callback interface
			if (evsarixCallback is ICrashReportCallback) {
				switch (evsarixUnityMessage.Method) {
				case "onPreviousSessionCrash":
					(evsarixCallback as ICrashReportCallback).OnPreviousSessionCrash ();
					break;
				default:
					break;
				}
			}
			
		}
		
	}
}
