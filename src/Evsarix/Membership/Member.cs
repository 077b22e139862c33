/*
 * Wraps a member object that lives on the Java side, identified by the ObjectId string held by
 * BridgedObject, and reads or changes its id and expiry through static calls on a nested Java
 * bridge class. A static table of weak references lets Create return the same C# wrapper for an
 * object id while that wrapper is still alive, without keeping it alive itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evsarix.Membership
{
    public class Member : BridgedObject
    {
        /// <summary>
        /// The $ names the nested Java class MemberBridge inside MembershipBridge, the form that
        /// JNI class lookup uses.
        /// </summary>
        public const string MemberBridgeClass = "evsarix.unity.androidbridge.membership.MembershipBridge$MemberBridge";

        public Member(string objectId) : base(objectId)
        {
            // Every construction overwrites the table entry, so the most recently built wrapper
            // for an id is the one Create returns.
            Members[objectId] = new WeakReference(this);
        }

        /// <summary>
        /// Entries are never removed in this class; a dead reference stays until the same id is
        /// constructed again and replaces it.
        /// </summary>
        static Dictionary<string, WeakReference> Members = new Dictionary<string, WeakReference>();
        /// <summary>
        /// Returns a live wrapper for objectId if one exists; otherwise it builds a new one, which
        /// the constructor registers.
        /// </summary>
        public static Member Create(string objectId)
        {
            if (Members.ContainsKey(objectId))
            {
                WeakReference weakRef = Members[objectId];
                if (weakRef != null && weakRef.IsAlive)
                {
                    // Target can be collected between the IsAlive check and this read, in which
                    // case a new member is built.
                    return weakRef.Target as Member ?? new Member(objectId);
                }
                else
                {
                    return new Member(objectId);
                }
            }
            else
            {
                return new Member(objectId);
            }
        }

        /// <summary>
        /// Not cached: each read makes a JNI call, and the private setter does nothing.
        /// </summary>
        public string MemberId
        {
            get
            {
                AndroidJavaClass bridgeClass = new AndroidJavaClass(MemberBridgeClass);
                return bridgeClass.CallStatic<string>("memberId", ObjectId);
            }
            private set { }
        }

        public long Expiry
        {
            get
            {
                AndroidJavaClass bridgeClass = new AndroidJavaClass(MemberBridgeClass);
                return bridgeClass.CallStatic<long>("expiry", ObjectId);
            }
            private set { }
        }

        /// <summary>
        /// Passes the new expiry to the bridge; Expiry and IsExpired then report whatever the Java
        /// object holds.
        /// </summary>
        public void ResetExpiry(long expiry)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(MemberBridgeClass);
            bridgeClass.CallStatic("resetExpiry", ObjectId, expiry);
        }

        public bool IsExpired()
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(MemberBridgeClass);
            return bridgeClass.CallStatic<bool>("isExpired", ObjectId);
        }
    }
}
