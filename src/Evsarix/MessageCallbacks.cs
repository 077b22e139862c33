/*
 * Defines the message type enum and two receive callbacks. Each callback is bound by string class
 * names to native proxies and to one Unity handler class that both share.
 */
using Evsarix.Bridges;

using Evsarix.Api;

namespace Evsarix {
	/// <summary>
	/// Uset message type.
	/// </summary>
	public enum MessageType{
		/// <summary>
		/// Every member has an explicit value, so adding or reordering members leaves the existing
		/// numbers unchanged.
		/// </summary>
		Credits=0,
		Text=1,
		Untyped=2,
		PrivateInstant=3,
		RoomInstant=4,
		NotificationInstant=5,
	};

	/// <summary>
	/// Callback on text message.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.core.message.TextMessageCallbackProxy",
		IosProxyClass = "EvsarixUnityTextMessageCallbackProxy",
		UnityHandlerClass = "Evsarix.MessageUnityMessageHandler")]
	public interface ITextMessageCallback:IEvsarixCallback{
		void OnTextMessageReceive(TextMessage textMessage);
	}

	/// <summary>
	/// Callback on untyped message.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.core.message.UntypedMessageCallbackProxy",
		IosProxyClass = "EvsarixUnityUntypedMessageCallbackProxy",
		UnityHandlerClass = "Evsarix.MessageUnityMessageHandler")]
	public interface IUntypedMessagecallback:IEvsarixCallback{
		void OnUntypedMessageReceive(Message message);
	}
	
	
}
