/*
 * Declares two push contracts. One receives delivered push messages; the other reports
 * registration results for the Google and Apple push services.
 */
using Evsarix.Bridges;

namespace Evsarix.PushNotification{
	/// <summary>
	/// Push message callback.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.pushnotification.PushMessageCallbackProxy",
		IosProxyClass = "EvsarixUnityPushMessageCallbackProxy",
		UnityHandlerClass = "Evsarix.PushNotification.PushNotificationUnityMessageHandler")]
	public interface IPushMessageCallback : IEvsarixCallback{
		void OnPushMessageReceive(PushMessage pushMessage);
	}

	/// <summary>
	/// Push notification callback.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.pushnotification.GooglePushNotificationCallbackProxy",
		IosProxyClass = "EvsarixUnityPushNotificationCallbackProxy",
		UnityHandlerClass = "Evsarix.PushNotification.PushNotificationUnityMessageHandler")]
	public interface IPushNotificationCallback : IEvsarixCallback{
		/// <summary>
		/// The registration id and the exception arrive together. Google has both register and
		/// unregister methods, while Apple has only register.
		/// </summary>
		void OnGooglePushRegister(string registrationId, GooglePushRegistrationException e);
		
		/// <summary>
		/// Unregistering reports through the same registration exception type that registering
		/// uses.
		/// </summary>
		void OnGooglePushUnregister(string registrationId, GooglePushRegistrationException e);
		
		void OnApplePushRegister(string registrationId, ApplePushRegistrationException e);
	}
}
