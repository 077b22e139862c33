/*
 * Message subclass for received push messages. It adds no fields, only a ToString that puts a
 * prefix before the base output, and PushNotificationUnityMessageHandler builds it from an
 * onPushMessageReceive table.
 */
using System;
using System.Collections;


namespace Evsarix.PushNotification
{
    public class PushMessage : Message
    {
        public PushMessage(string objectId, string source, Hashtable cargo, Attachment attachment, Hashtable data,
            long createDate, long expireDate, MessageType messageType, string msgId) : base(objectId, source, cargo, attachment, data, createDate, expireDate, messageType, msgId)
        {
        }

        public override string ToString()
        {
            return "[PushMessage] [base]" + base.ToString();
        }
    }
}
