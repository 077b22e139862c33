/*
 * Turns session messages from the native side into calls on an ISinaWeiboSessionCallback.
 * HandleMessage ignores callbacks of any other type. It builds an exception from the message's
 * "exception" table first, then picks login or logout by method name, and drops any other method
 * name.
 */
using Evsarix;
using System.Collections;

namespace Evsarix.SinaWeibo
{
	public class SinaWeiboUnityMessageHandler : IEvsarixCallbackUnityMessageHandler
	{
		public SinaWeiboUnityMessageHandler ()
		{
		}

		/// <summary>
		/// Returns null when the table is null, so a successful login or logout reaches the
		/// callback with a null exception.
		/// </summary>
		public SinaWeiboSessionException ToException(Hashtable e)
		{
			SinaWeiboSessionException ex = null;
			if (e != null) {
				var reason = e.OptString("reason");
				var name = e.OptString("name");
				// Both the plain and the Evsarix-prefixed cancellation names map to the cancelled
				// subtype. Any other name, a null one included, falls to default and becomes the
				// base session exception.
				switch (name)
				{
				case "SinaWeiboSessionCancelledException":
				case "EvsarixSinaWeiboSessionCancelledException":
					ex = new SinaWeiboSessionCancelledException(reason);
					break;
				default:
					ex = new SinaWeiboSessionException(reason);
					break;
				}
			}
			return ex;
		}

		public void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback)
		{
			if (evsarixCallback is ISinaWeiboSessionCallback)
			{
				var callback = evsarixCallback as ISinaWeiboSessionCallback;
				SinaWeiboSessionException exception = ToException(evsarixUnityMessage.Params.OptTable("exception"));
				switch (evsarixUnityMessage.Method)
				{
				case "onSinaWeiboLogin":
					callback.OnSinaWeiboLogin(exception);
					break;
				case "onSinaWeiboLogout":
					callback.OnSinaWeiboLogout(exception);
					break;
				}
			}
		}
	}

}
