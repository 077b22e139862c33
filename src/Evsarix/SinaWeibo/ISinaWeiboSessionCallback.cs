using System;

using Evsarix.Bridges;

namespace Evsarix.SinaWeibo{
	/// <summary>
	/// Callback for SinaWeibo session.
	/// Token used to make sure that other party does not hijack the callback.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.sinaweibo.SinaWeiboSessionCallbackProxy",
		IosProxyClass = "EvsarixUnitySinaWeiboSessionCallbackProxy",
		UnityHandlerClass = "Evsarix.SinaWeibo.SinaWeiboUnityMessageHandler")]
	public interface ISinaWeiboSessionCallback : IEvsarixCallback{
		
		/// <summary>
		/// Fired upon login attempt is completed.
		/// </summary>
		/// <param name="exception">Exception if we encountered error during login.</param>
		void OnSinaWeiboLogin(SinaWeiboSessionException exception);
		
		/// <summary>
		/// Fired upon detecting the completion of Singout attempt
		/// </summary>
		/// <param name="exception">Exception if we encountered error during logout.</param>
		void OnSinaWeiboLogout(SinaWeiboSessionException exception);
	}
}
