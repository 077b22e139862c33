/*
 * Declares the opt-out change contract, bound by string class names to native proxies and the
 * shared app handler.
 */
using Evsarix.Bridges;

namespace Evsarix
{
	/// <summary>
	/// Callback hook when app is going to oopt out.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.core.optout.OptOutChangeCallbackProxy",
		IosProxyClass = "EvsarixUnityOptOutChangeCallbackProxy",
		UnityHandlerClass = "Evsarix.AppUnityMessageHandler")]
	public interface IOptOutChangeCallback:IEvsarixCallback{
		/// <summary>
		/// Takes no arguments, so the receiver learns only that the setting changed.
		/// </summary>
		void OnOptOutChange();
	}


}
