/*
 * Turns callback messages from the Android bridge into calls on the three Facebook callback
 * interfaces. HandleMessage tests the callback against each interface in turn, so an object that
 * implements several of them is offered the same message under each, and the method name then
 * decides which member, if any, is called. Error details arrive as a table with "name" and
 * "reason", which ToException maps to a typed exception. Each branch narrows that exception with
 * an as cast to its own type, so an error of an unrelated kind reaches the callback as null.
 */
using System.Collections;

namespace Evsarix.Facebook
{
    public class FacebookUnityMessageHandler : IEvsarixCallbackUnityMessageHandler
    {
        public FacebookUnityMessageHandler()
        {
        }

        /// <summary>
        /// Maps the "name" field to an exception type, accepting both the plain and the
        /// Evsarix-prefixed spelling; unknown names fall back to the base FacebookException. A null
        /// table yields null, meaning no error.
        /// </summary>
        public FacebookException ToException(Hashtable e)
        {
            if (e != null)
            {
                string messageName = e.OptString("name");
                string exceptionStr = e.OptString("reason");

                // A null name, or any name not listed, falls through to default, so a table that
                // carries only a reason still produces an exception.
                switch (messageName)
                {
                    case "FacebookSessionException":
                    case "EvsarixFacebookSessionException":
                        return new FacebookSessionException(exceptionStr);
                    case "FacebookSessionCancelledException":
                    case "EvsarixFacebookSessionCancelledException":
                        return new FacebookSessionCancelledException(exceptionStr);
                    case "FacebookApiException":
                    case "EvsarixFacebookApiException":
                        return new FacebookApiException(exceptionStr);
                    case "FacebookDialogException":
                    case "EvsarixFacebookDialogException":
                        return new FacebookDialogException(exceptionStr);
                    case "FacebookDialogCancelledException":
                    case "EvsarixFacebookDialogCancelledException":
                        return new FacebookDialogCancelledException(exceptionStr);
                    default:
                        return new FacebookException(exceptionStr);
                }
            }
            return null;
        }

        public void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback)
        {
            if (evsarixCallback is IFacebookSessionCallback)
            {
                IFacebookSessionCallback facebookSessionCallback = evsarixCallback as IFacebookSessionCallback;
                // If the table maps to a type that is not a FacebookSessionException, the as cast
                // yields null and the callback sees no error.
                FacebookSessionException exception = this.ToException(evsarixUnityMessage.Params.OptTable("exception")) as FacebookSessionException;
                // Method names other than these two are ignored in this branch; the checks below
                // may still handle them.
                switch (evsarixUnityMessage.Method)
                {
                    case "onFacebookLogin":
                        facebookSessionCallback.OnFacebookLogin(exception);
                        break;
                    case "onFacebookLogout":
                        facebookSessionCallback.OnFacebookLogout(exception);
                        break;
                }
            }

            if (evsarixCallback is IFacebookDialogCallback)
            {
                IFacebookDialogCallback facebookDialogCallback = evsarixCallback as IFacebookDialogCallback;
                // Cargo is read before the switch, even for method names this branch ignores;
                // value is read only for onFacebookDialogRespond.
                Hashtable cargo = evsarixUnityMessage.Params.OptTable("cargo");
                FacebookDialogException exception = this.ToException(evsarixUnityMessage.Params.OptTable("exception")) as FacebookDialogException;
                switch (evsarixUnityMessage.Method)
                {
                    case "onFacebookDialogRespond":
                        // Value, cargo and exception are passed on exactly as OptTable and the
                        // cast produced them.
                        Hashtable value = evsarixUnityMessage.Params.OptTable("value");
                        facebookDialogCallback.OnFacebookDialogRespond(value, cargo, exception);
                        break;
                }
            }

            // A third independent check: an object that implements all three interfaces runs all
            // three blocks for every message, but only a matching method name triggers a call.
            if (evsarixCallback is IFacebookApiCallback)
            {
                IFacebookApiCallback facebookApiCallback = evsarixCallback as IFacebookApiCallback;
                Hashtable cargo = evsarixUnityMessage.Params.OptTable("cargo");
                FacebookApiException exception = this.ToException(evsarixUnityMessage.Params.OptTable("exception")) as FacebookApiException;
                switch (evsarixUnityMessage.Method)
                {
                    case "onFacebookApiRespond":
                        // The API response is handed on as a raw Hashtable; no typed wrapper is
                        // built.
                        Hashtable graphObject = evsarixUnityMessage.Params.OptTable("graphObject");
                        facebookApiCallback.OnFacebookApiRespond(graphObject, cargo, exception);
                        break;
                }
            }
        }
    }
}
