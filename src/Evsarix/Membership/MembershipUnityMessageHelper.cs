/*
 * Static converters that turn the decoded JSON tables of membership messages into Identity lists,
 * a MembershipException and a Profile, with null standing for an absent table.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Evsarix.Membership
{
    public class MembershipUnityMessageHelper
    {
        public MembershipUnityMessageHelper()
        {
        }

        /// <summary>
        /// Any exception while walking the array, including one from a null or non-ArrayList input,
        /// makes the whole result null rather than a partial list.
        /// </summary>
        public static List<Identity> ToIdentities(object obj)
        {
            List<Identity> result = new List<Identity>();
            try
            {
                ArrayList arr = obj as ArrayList;
                foreach (Object o in arr)
                {
                    Identity identity = ToIdentity(o as Hashtable);
                    if (identity != null)
                    {
                        result.Add(identity);
                    }
                }
                return result;
            }
            catch
            {
                return null;
            }
        }

        public static Identity ToIdentity(Hashtable identityTable)
        {
            return new Identity(identityTable);
        }

        public static MembershipException ToMembershipException(Hashtable e)
        {
            MembershipException exception = null;
            if (e != null)
            {
                exception = new MembershipException(e.OptString("reason"));
            }
            return exception;
        }

        /// <summary>
        /// Example: {"name":"A","age":"30","data":{"k":"v"}} gives Name "A", Age "30" and Data k=v.
        /// A data value that is not a string becomes null through the as cast.
        /// </summary>
        public static Profile ToMemberProfile(Hashtable p) {
            Profile profile = null;

            if (p != null) {
                profile = new Profile();
                string name = p.OptString("name");
                string gender = p.OptString("gender");
                string age = p.OptString("age");
                Hashtable data = p.OptTable("data");

                profile.Name = name;
                profile.Gender = gender;
                profile.Age = age;
                if (data != null) {
                    // Declaring the loop variable as String casts each key, so a non-string key
                    // would throw InvalidCastException. Hashtable keys are unique, so Set's Add
                    // cannot hit a duplicate here.
                    foreach (String k in data.Keys) {
                        profile.Set(k, data[k] as String);
                    }
                }
            }
            return profile;
        }
    }
}
