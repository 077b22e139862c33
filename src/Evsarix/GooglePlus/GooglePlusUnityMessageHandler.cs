/*
 * Dispatches bridge messages to the session and +1 button callback interfaces. Each interface is
 * checked separately, so an object that implements both is offered every message under each. There
 * is only one error type here: any exception table becomes a GooglePlusSessionException that
 * carries its reason, and a null table means no error.
 */
using System.Collections;

namespace Evsarix.GooglePlus
{
    public class GooglePlusUnityMessageHandler : IEvsarixCallbackUnityMessageHandler
    {
        public GooglePlusUnityMessageHandler()
        {
        }

        /// <summary>
        /// Any name field in the table is not read. Every error table becomes the same type, and a
        /// null table gives null.
        /// </summary>
        public GooglePlusSessionException ToException(Hashtable e)
        {
            if (e != null)
            {
                string exceptionStr = e.OptString("reason");
                return new GooglePlusSessionException(exceptionStr);
            }
            return null;
        }

        public void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback)
        {

            if (evsarixCallback is IGooglePlusSessionCallback)
            {
                IGooglePlusSessionCallback googleSessionCallback = evsarixCallback as IGooglePlusSessionCallback;

                // Built once before the switch and passed to both the login and the logout
                // callback.
                GooglePlusSessionException exception = this.ToException(evsarixUnityMessage.Params.OptTable("exception"));

                switch (evsarixUnityMessage.Method)
                {
                    case "onGooglePlusLogin":
                        googleSessionCallback.OnGooglePlusLogin(exception);
                        break;
                    case "onGooglePlusLogout":
                        googleSessionCallback.OnGooglePlusLogout(exception);
                        break;
                }
            }

            if (evsarixCallback is IGooglePlusOneButtonCallback)
            {
                IGooglePlusOneButtonCallback googlePlusOneCallback = evsarixCallback as IGooglePlusOneButtonCallback;

                switch (evsarixUnityMessage.Method)
                {
                    case "onGooglePlusOneButtonLoad":
                        // Only objectId is taken from the plusOneButton table, and a new
                        // PlusOneButton wrapper is built for each load message.
                        Hashtable obj = evsarixUnityMessage.Params.OptTable("plusOneButton");
                        string objectId = obj.OptString("objectId");
                        PlusOneButton plusOneButton = new PlusOneButton(objectId);
                        googlePlusOneCallback.OnGooglePlusOneButtonLoad(plusOneButton);
                        break;
                    case "onGooglePlusOneButtonClick":
                        // Click messages pass no parameters to the callback.
                        googlePlusOneCallback.OnGooglePlusOneButtonClick();
                        break;
                }
            }
        }
    }
}
