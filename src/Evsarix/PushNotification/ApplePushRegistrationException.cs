/*
 * Error passed to the Apple push registration callback, built from the bridge's reason string.
 */
namespace Evsarix.PushNotification
{
    public class ApplePushRegistrationException : PushNotificationException
    {
        public ApplePushRegistrationException(string msg) : base(msg)
        {
        }
    }
}
