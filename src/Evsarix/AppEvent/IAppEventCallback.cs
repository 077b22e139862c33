using Evsarix.Bridges;
using Evsarix.Api;
using System.Collections;

namespace Evsarix.AppEvent{
	/// <summary>
	/// Callback to process AppEvent.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.appevent.AppEventCallbackProxy",
		IosProxyClass = "EvsarixUnityAppEventCallbackProxy",
		UnityHandlerClass = "Evsarix.AppEvent.AppEventUnityMessageHandler")]
	public interface IAppEventCallback:IEvsarixCallback{

		/// <summary>
		/// Raised when app event is triggered.
		/// </summary>
		/// <param name="eventName">Event name.</param>
		/// <param name="args">Event arguments.</param>
		void OnEvent(string eventName,Hashtable args);
	}
}
