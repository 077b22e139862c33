/*
 * Declares the HTTP verb enum and three Facebook callback contracts: session login and logout, API
 * responses, and dialog results. Each interface is tied by string class names to an Android proxy,
 * an iOS proxy and the same Unity handler class. The session methods carry only an exception. The
 * API and dialog methods deliver a Hashtable result next to a cargo Hashtable and an exception, so
 * one method receives both success and failure. The cargo travels with the response, which lets
 * the receiver match each reply to the call that started it.
 */
using System;

using Evsarix.Bridges;
using System.Collections;

namespace Evsarix.Facebook{
	/// <summary>
	/// Http method.
	/// </summary>
	public enum HttpMethod{
		/// <summary>
		/// Values are implicit and start at zero: GET is 0, POST is 1 and DELETE is 2. Any code
		/// that stores or passes the number depends on this order.
		/// </summary>
		GET,
		POST,
		/// <summary>
		/// The trailing comma is legal C# and adds no member.
		/// </summary>
		DELETE,
	}

	/// <summary>
	/// Callback for Facebook session.
	/// Token used to make sure that other party does not hijack the callback.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.facebook.FacebookSessionCallbackProxy",
		IosProxyClass = "EvsarixUnityFacebookSessionCallbackProxy",
		UnityHandlerClass = "Evsarix.Facebook.FacebookUnityMessageHandler")]
	public interface IFacebookSessionCallback : IEvsarixCallback{

        /// <summary>
        /// Fired upon login attempt is completed.
        /// </summary>
        /// <param name="exception">Exception if we encountered error during login.</param>
        void OnFacebookLogin(FacebookSessionException exception);

        /// <summary>
        /// Fired upon detecting the completion of Singout attempt
        /// </summary>
        /// <param name="exception">Exception if we encountered error during logout.</param>
        void OnFacebookLogout(FacebookSessionException exception);
	}

	/// <summary>
	/// Callback for Facebook api.
	/// Token used to make sure that other party does not hijack the callback.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.facebook.FacebookApiCallbackProxy",
		IosProxyClass = "EvsarixUnityFacebookApiCallbackProxy",
		UnityHandlerClass = "Evsarix.Facebook.FacebookUnityMessageHandler")]
	public interface IFacebookApiCallback : IEvsarixCallback{
		
		/// <summary>
		/// Raised when there is response on the api call.
		/// </summary>
		/// <param name="graphObject">GraphObject, hashtable of key values.</param>
		/// <param name="cargo">Cargo used as callback token to link back to callback on call.</param>
		/// <param name="exception">Exception if there is error in the api call.</param>
		void OnFacebookApiRespond(Hashtable graphObject, Hashtable cargo,
		                          FacebookApiException exception);
	}

	/// <summary>
	/// Callback for Facebook Dialog.
	/// Token used to make sure that other party does not hijack the callback.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.facebook.FacebookDialogCallbackProxy",
		IosProxyClass = "EvsarixUnityFacebookDialogCallbackProxy",
		UnityHandlerClass = "Evsarix.Facebook.FacebookUnityMessageHandler")]
	public interface IFacebookDialogCallback : IEvsarixCallback{

		/// <summary>
		/// Fired when the dialog is completed.
		/// </summary>
		/// <param name="response">Hashtable of response in key value paris.</param>
		/// <param name="cargo">Cargo used as token to link back to client'callback initiation.</param>
		/// <param name="exception">Exception is any.</param>
		void OnFacebookDialogRespond(Hashtable response, Hashtable cargo,FacebookDialogException exception);
	}
}
