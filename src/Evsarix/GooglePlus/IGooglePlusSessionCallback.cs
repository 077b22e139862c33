using System;

using Evsarix.Bridges;

namespace Evsarix.GooglePlus{
	/// <summary>
	/// Callback for GooglePlus session.
	/// Token used to make sure that other party does not hijack the callback.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.googleplus.GooglePlusSessionCallbackProxy",
		IosProxyClass = "EvsarixUnityGooglePlusSessionCallbackProxy",
		UnityHandlerClass = "Evsarix.GooglePlus.GooglePlusUnityMessageHandler")]
	public interface IGooglePlusSessionCallback : IEvsarixCallback{

        /// <summary>
        /// Fired upon login attempt is completed.
        /// </summary>
        /// <param name="exception">Exception if we encountered error during login.</param>
        void OnGooglePlusLogin(GooglePlusSessionException exception);

        /// <summary>
        /// Fired upon detecting the completion of Singout attempt
        /// </summary>
        /// <param name="exception">Exception if we encountered error during logout.</param>
        void OnGooglePlusLogout(GooglePlusSessionException exception);
	}
}
