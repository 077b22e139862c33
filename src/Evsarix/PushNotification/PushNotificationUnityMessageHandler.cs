/*
 * Routes push messages from the bridge to two callback interfaces, each checked independently.
 * Registration results become a registration id plus an optional typed exception.
 * onPushMessageReceive tables are rebuilt field by field into a PushMessage with its Attachment.
 * Unlike the other handlers, the exception table is read only inside each case, and an exception
 * is created only when its reason is non-null.
 */
using System;
using System.Collections;

namespace Evsarix.PushNotification
{
    public class PushNotificationUnityMessageHandler : IEvsarixCallbackUnityMessageHandler
    {
        public PushNotificationUnityMessageHandler()
        {
        }

        public void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback)
        {
            if (evsarixCallback is IPushNotificationCallback)
            {
                IPushNotificationCallback pushNotificationCallback = evsarixCallback as IPushNotificationCallback;

                switch (evsarixUnityMessage.Method)
                {
                    case "onGooglePushRegister":
                        // An exception table whose reason is null counts as success: e stays null,
                        // and the callback gets only the registration id.
                        Hashtable exception = evsarixUnityMessage.Params.OptTable("exception");
                        GooglePushRegistrationException e = null;
                        if (exception.OptString("reason") != null)
                        {
                            e = new GooglePushRegistrationException(exception.OptString("reason"));
                        }
                        pushNotificationCallback.OnGooglePushRegister(evsarixUnityMessage.Params.OptString("registrationId"), e);
                        break;
                    // Unregistration reuses the Google exception type and reads the same
                    // registrationId key.
                    case "onGooglePushUnregister":
                        Hashtable unregisterException = evsarixUnityMessage.Params.OptTable("exception");
                        GooglePushRegistrationException ue = null;
                        if (unregisterException.OptString("reason") != null)
                        {
                            ue = new GooglePushRegistrationException(unregisterException.OptString("reason"));
                        }
                        pushNotificationCallback.OnGooglePushUnregister(evsarixUnityMessage.Params.OptString("registrationId"), ue);
                        break;
                    // Reads its value from the same registrationId key as the Google cases and
                    // wraps any error as an ApplePushRegistrationException.
                    case "onApplePushRegister":
                        Hashtable applePushRegistrationException = evsarixUnityMessage.Params.OptTable("exception");
                        ApplePushRegistrationException ape = null;
                        if (applePushRegistrationException.OptString("reason") != null)
                        {
                            ape = new ApplePushRegistrationException(applePushRegistrationException.OptString("reason"));
                        }
                        pushNotificationCallback.OnApplePushRegister(evsarixUnityMessage.Params.OptString("registrationId"), ape);
                        break;
                }
            }

                // Checked independently of the registration block, so a callback with only
                // IPushMessageCallback gets its messages too.
                if (evsarixCallback is IPushMessageCallback)
                {
                    IPushMessageCallback pushMessageCallback = evsarixCallback as IPushMessageCallback;

                    switch (evsarixUnityMessage.Method)
                    {
                        case "onPushMessageReceive":
                            Hashtable pushMessageHashtable = evsarixUnityMessage.Params.OptTable("pushMessage");
                            string objectId = pushMessageHashtable.OptString("objectId");
                            string source = pushMessageHashtable.OptString("source");
                            Hashtable cargo = pushMessageHashtable.OptTable("cargo");

                            Hashtable attachmentHashtable = pushMessageHashtable.OptTable("attachment");
                            // The attachment is built for every received message, from the fields
                            // of the attachment table, including that table's own nested cargo.
                            Attachment attachment = new Attachment(
                                attachmentHashtable.OptString("url"),
                                attachmentHashtable.OptString("checksum"),
                                attachmentHashtable.OptString("fileName"),
                                attachmentHashtable.OptTable("cargo"));

                            Hashtable data = pushMessageHashtable.OptTable("data");
                            // OptLong yields nullable longs; a missing date becomes 0 when the
                            // PushMessage is built.
                            long? createDate = pushMessageHashtable.OptLong("createDate");
                            long? expireDate = pushMessageHashtable.OptLong("expireDate");
                            string msgType = pushMessageHashtable.OptString("msgType");
                            string msgId = pushMessageHashtable.OptString("msgId");
                            // Parsed case-insensitively, so the letter case of msgType may differ
                            // from the MessageType member name. Text that names no member makes
                            // Enum.Parse throw ArgumentException, and null makes it throw
                            // ArgumentNullException.
                            MessageType _msgType = (MessageType)Enum.Parse(typeof(MessageType), msgType, true);

                            PushMessage pushMessage = new PushMessage(objectId, source, cargo, attachment, data, createDate.HasValue ? createDate.Value : 0, expireDate.HasValue ? expireDate.Value : 0, _msgType, msgId);
                            pushMessageCallback.OnPushMessageReceive(pushMessage);
                            break;
                    }
                }
        }
    }
}
