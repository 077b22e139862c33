/*
 * Static entry points for finding, creating, linking and profiling members through a Java bridge
 * class. Identities, profiles and cargo are JSON-encoded with MiniJSON before each call. The void
 * methods get their results later as messages, which MembershipUnityMessageHandler passes to an
 * IMembershipCallback together with a cargo table. GetCurrentMember and SetCurrentMember return
 * synchronously instead, and the current member is wrapped through Member.Create, so repeated
 * reads can share one wrapper.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Evsarix.Membership
{
    public class Membership
    {
        public const string MembershipBridgeClass = "evsarix.unity.androidbridge.membership.MembershipBridge";

        public static void Find(Identity identity, Hashtable cargo)
        {
            // Null arguments are rejected on the C# side before they reach the bridge, and a null
            // cargo is sent as an empty JSON object.
            if (identity == null) throw new ArgumentNullException();
            if (cargo == null) cargo = new Hashtable();

            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            bridgeClass.CallStatic("findWithIdentity", MiniJSON.jsonEncode(identity.ToHashtable()), MiniJSON.jsonEncode(cargo));
        }

        /// <summary>
        /// Looks the member up by member id instead of by identity, through the bridge's
        /// findWithId.
        /// </summary>
        public static void Find(string memberId, Hashtable cargo)
        {
            if (memberId == null) throw new ArgumentNullException();
            if (cargo == null) cargo = new Hashtable();

            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            bridgeClass.CallStatic("findWithId", memberId, MiniJSON.jsonEncode(cargo));
        }

        /// <summary>
        /// Same checks and encoding as Find(Identity, ...), but calls the bridge's findOrCreate.
        /// </summary>
        public static void FindOrCreate(Identity identity, Hashtable cargo)
        {
            if (identity == null) throw new ArgumentNullException();
            if (cargo == null) cargo = new Hashtable();

            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            bridgeClass.CallStatic("findOrCreate", MiniJSON.jsonEncode(identity.ToHashtable()), MiniJSON.jsonEncode(cargo));
        }

        /// <summary>
        /// Sends only the cargo, which becomes an empty object when null.
        /// </summary>
        public static void Create(Hashtable cargo)
        {
            if (cargo == null) cargo = new Hashtable();

            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            bridgeClass.CallStatic("create", MiniJSON.jsonEncode(cargo));
        }

        /// <summary>
        /// A null string from the bridge yields a null member. Otherwise the JSON is read as a
        /// member table, and only its objectId is used.
        /// </summary>
        public static Member GetCurrentMember()
        {
            Member result = null;

            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            string data = bridgeClass.CallStatic<string>("getCurrentMember");

            if (data != null)
            {
                Hashtable memberHashtable = MiniJSON.jsonDecode(data) as Hashtable;
                // Example: data {"member":{"objectId":"m1"}} gives objectId "m1", which
                // Member.Create maps to an existing live wrapper or a new one.
                string objectId = memberHashtable.OptTable("member").OptString("objectId");
                result = Member.Create(objectId);
            }

            return result;
        }

        /// <summary>
        /// Sends only the member's ObjectId; the bool is the bridge's answer.
        /// </summary>
        public static bool SetCurrentMember(Member member)
        {
            if (member == null) throw new ArgumentNullException();

            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            return bridgeClass.CallStatic<bool>("setCurrentMember", member.ObjectId);
        }

        public static void UnsetCurrentMember()
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            bridgeClass.CallStatic("unsetCurrentMember");
        }

        /// <summary>
        /// Link and Unlink send their arguments in the same order: the member's object id, the
        /// identity JSON, then the cargo JSON.
        /// </summary>
        public static void Link(Member member, Identity identity, Hashtable cargo)
        {
            if (member == null || identity == null) throw new ArgumentNullException();
            if (cargo == null) cargo = new Hashtable();

            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            bridgeClass.CallStatic("link", member.ObjectId, MiniJSON.jsonEncode(identity.ToHashtable()), MiniJSON.jsonEncode(cargo));
        }

        public static void Unlink(Member member, Identity identity, Hashtable cargo)
        {
            if (member == null || identity == null) throw new ArgumentNullException();
            if (cargo == null) cargo = new Hashtable();

            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            bridgeClass.CallStatic("unlink", member.ObjectId, MiniJSON.jsonEncode(identity.ToHashtable()), MiniJSON.jsonEncode(cargo));
        }

        /// <summary>
        /// The member id is sent as a plain string; the handler routes the answer through
        /// onProfileFind.
        /// </summary>
        public static void FindProfile(string memberId, Hashtable cargo)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            bridgeClass.CallStatic("findProfile", memberId, MiniJSON.jsonEncode(cargo));
        }

        /// <summary>
        /// profile.ToHashtable supplies name, gender, age and a data table, which are encoded as
        /// one JSON object.
        /// </summary>
        public static void UpdateProfile(string memberId, Profile profile, Hashtable cargo)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            bridgeClass.CallStatic("updateProfile", memberId, MiniJSON.jsonEncode(profile.ToHashtable()), MiniJSON.jsonEncode(cargo));
        }

        /// <summary>
        /// Overload that sends a profile alongside the identity, through the bridge's
        /// findOrCreateWithProfile.
        /// </summary>
        public static void FindOrCreate(Identity identity, Profile profile, Hashtable cargo)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            bridgeClass.CallStatic("findOrCreateWithProfile", MiniJSON.jsonEncode(identity.ToHashtable()), MiniJSON.jsonEncode(profile.ToHashtable()), MiniJSON.jsonEncode(cargo));
        }

        /// <summary>
        /// Sends an initial profile and the cargo to the bridge's createWithProfile.
        /// </summary>
        public static void Create(Profile profile, Hashtable cargo)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(MembershipBridgeClass);
            bridgeClass.CallStatic("createWithProfile", MiniJSON.jsonEncode(profile.ToHashtable()), MiniJSON.jsonEncode(cargo));
        }


    }
}
