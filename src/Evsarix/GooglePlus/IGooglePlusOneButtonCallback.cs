using Evsarix.Bridges;

namespace Evsarix.GooglePlus {
	/// <summary>
	/// Callback for GooglePlusOneButton.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.googleplus.GooglePlusOneButtonCallbackProxy",
		IosProxyClass = "",
		UnityHandlerClass = "Evsarix.GooglePlus.GooglePlusUnityMessageHandler")]
	public interface IGooglePlusOneButtonCallback : IEvsarixCallback{

		/// <summary>
		/// Triggered when GooglePlusOneButton js is loaeded.
		/// </summary>
		/// <param name="plusOneButton">PlusOneButton object.</param>
		void OnGooglePlusOneButtonLoad(PlusOneButton plusOneButton);
		/// <summary>
		/// Triggered when GooglePlusOneButton is clicked.
		/// </summary>
		void OnGooglePlusOneButtonClick();
	}
}
