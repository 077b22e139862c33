using System;

using Evsarix.Bridges;

namespace Evsarix.TinyId{
	/// <summary>
	/// Callback on tiny id.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.tinyid.TinyIdCallbackProxy",
		IosProxyClass = "EvsarixUnityTinyIdCallbackProxy",
		UnityHandlerClass = "Evsarix.TinyId.TinyIdUnityMessageHandler")]
	public interface ITinyIdCallback:IEvsarixCallback{

		/// <summary>
		/// Callback on creating of 
		/// </summary>
		/// <param name="tinyId">Tiny identifier if any.</param>
		/// <param name="exception">Exception to describe error if any.</param>
		void OnTinyIdCreate(string tinyId,TinyIdException exception);

		/// <summary>
		/// Callback on tiny id find.
		/// </summary>
		/// <param name="tinyId">Tiny identifier if any.</param>
		/// <param name="exception">Exception if any.</param>
		void OnTinyIdFind(string tinyId,TinyIdException exception);

	}
}
