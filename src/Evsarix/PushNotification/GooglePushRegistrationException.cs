/*
 * Error passed to the Google push register and unregister callbacks, built from the bridge's
 * reason string.
 */
namespace Evsarix.PushNotification
{
    public class GooglePushRegistrationException : PushNotificationException
    {
        public GooglePushRegistrationException(string msg) : base(msg)
        {
        }
    }
}
