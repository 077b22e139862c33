using Evsarix.Bridges;

namespace Evsarix.Takeover{
	/// <summary>
	/// Callback to get update on takeover.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.takeover.TakeoverCallbackProxy",
		IosProxyClass = "EvsarixUnityTakeoverCallbackProxy",
		UnityHandlerClass = "Evsarix.Takeover.TakeoverUnityMessageHandler")]

	public interface ITakeoverCallback:IEvsarixCallback{

		/// <summary>
		/// Detect to takeover.
		/// </summary>
		/// <param name="takeoverEvent">Takeover event.</param>
		void OnTakeoverRequestStart(TakeoverEvent takeoverEvent);

		/// <summary>
		/// Detect that takeover is loaded.
		/// </summary>
		/// <param name="takeoverEvent">Takeover event.</param>
		void OnTakeoverLoaded(TakeoverEvent takeoverEvent);

		/// <summary>
		/// Detect that takeover is dismissed.
		/// </summary>
		/// <param name="takeoverEvent">Takeover event.</param>
		void OnTakeoverDismiss(TakeoverEvent takeoverEvent);

		/// <summary>
		/// Detect that takeover failed to process.
		/// </summary>
		/// <param name="takeoverEvent">Takeover event.</param>
		void OnTakeoverFail(TakeoverEvent takeoverEvent,TakeoverException exception);

		/// <summary>
		/// Detect that takeover has ended
		/// </summary>
		/// <param name="takeoverEvent">Takeover event.</param>
		void OnTakeoveRequestEnd(TakeoverEvent takeoverEvent);
	}
}
