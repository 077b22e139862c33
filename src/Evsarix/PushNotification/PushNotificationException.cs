/*
 * Base type for the Google and Apple push registration errors, carrying the reason message from
 * the bridge.
 */
namespace Evsarix.PushNotification
{
    public class PushNotificationException : EvsarixException
    {
        public PushNotificationException(string msg) : base(msg)
        {
        }
    }
}
