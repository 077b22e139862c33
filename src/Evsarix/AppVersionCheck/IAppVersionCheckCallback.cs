using Evsarix.Bridges;

namespace Evsarix.AppVersionCheck{
	/// <summary>
	/// Callback hook to handle app upgrade.
	/// Register this callback to handle upgrade.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.appversioncheck.AppVersionCheckCallbackProxy",
		IosProxyClass = "EvsarixUnityAppVersionCallbackProxy",
		UnityHandlerClass = "Evsarix.AppVersionCheck.AppVersionCheckUnityMessageHandler")]
	public interface IAppVersionCheckCallback:IEvsarixCallback{

		/// <summary>
		/// Fired when a new app version is check to be available.
		/// </summary>
		/// <param name="newAppVersion">New app version.</param>
		void OnNewVersionAvailable(NewAppVersion newAppVersion);


}
}
