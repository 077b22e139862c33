/*
 * Declares two app-level callback contracts. Each is bound by string class names to an Android
 * proxy, an iOS proxy and one Unity message handler class, which both interfaces share.
 */
using Evsarix.Bridges;

namespace Evsarix
{
	/// <summary>
	/// Callback to update on app launch.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.core.app.AppLaunchCallbackProxy",
		IosProxyClass = "EvsarixUnityAppLaunchCallbackProxy",
		UnityHandlerClass = "Evsarix.AppUnityMessageHandler")]
	public interface IAppLaunchCallback : IEvsarixCallback{
		/// <summary>
		/// The launch history arrives in one call: the previous launch time, the running count and
		/// a new-day flag.
		/// </summary>
		void OnAppLaunch(long lastLaunchTime, int totalLaunches,bool newDay);
	}

	/// <summary>
	/// Callback on unauthorized access.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.core.app.UnauthorizedAccessCallbackProxy",
		IosProxyClass = "EvsarixUnityUnauthorizedAccessCallbackProxy",
		UnityHandlerClass = "Evsarix.AppUnityMessageHandler")]
	public interface IUnauthorizedAccessCallback : IEvsarixCallback{
		/// <summary>
		/// Takes no arguments, so the only information it carries is that access was denied.
		/// </summary>
		void OnAccessDeny();
	}
}
