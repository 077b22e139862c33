/*
 * Exposes the push registration identifiers. The Google registration id is read from the Java
 * bridge through a class handle obtained from ReferenceManager rather than built per call, and the
 * Apple token getter returns null.
 */
using UnityEngine;

namespace Evsarix.PushNotification
{
    public class PushNotification
    {
        public const string PushNotificationBridgeClass = "evsarix.unity.androidbridge.pushnotification.PushNotificationBridge";

        public static string GooglePushNotificationRegistrationId
        {
            get
            {
                AndroidJavaClass bridgeClass = ReferenceManager.INSTANCE.GetAndroidJavaClass(PushNotificationBridgeClass);
                return bridgeClass.CallStatic<string>("getRegistrationId");
            }
        }

        public static string ApplePushNotificationDeviceToken
        {
            get
            {
                return null;
            }
        }
    }
}
