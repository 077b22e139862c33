/*
 * Mutable member profile with three fixed string fields and a string-to-string Data map. It can be
 * converted to a Hashtable for JSON encoding and to a readable string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Evsarix.Membership
{
    public class Profile
    {
        public Profile()
        {
            this.Data = new Dictionary<string, string>();
        }

        public string Name
        {
            get;
            set;
        }

        public string Gender
        {
            get;
            set;
        }

        public string Age
        {
            get;
            set;
        }

        public Dictionary<string, string> Data
        {
            get;
            private set;
        }

        /// <summary>
        /// Uses Dictionary.Add, so setting an existing key throws ArgumentException, and Get on a
        /// missing key throws KeyNotFoundException.
        /// </summary>
        public void Set(string key, string value)
        {
            this.Data.Add(key, value);
        }

        public string Get(string key)
        {
            return this.Data[key];
        }

        public Hashtable ToHashtable()
        {
            Hashtable h = new Hashtable();
            h["name"] = Name;
            h["gender"] = Gender;
            h["age"] = Age;
            // Data is copied into a new Hashtable, so the encoded table does not share the
            // dictionary.
            h["data"] = new Hashtable(Data);

            return h;
        }

        public override string ToString()
        {
            // Example: Data holding a=1 and b=2 prints Data=a=1,b=2 in enumeration order; empty
            // Data prints Data= with nothing after it.
            string[] datas = Data.Select(x => String.Format("{0}={1}", x.Key, x.Value)).ToArray();
            if (datas.Length == 0)
            {
                datas = null;
            }

            return string.Format("[Profile: Name={0}, Gender={1}, Age={2}, Data={3}]",
                Name, Gender, Age,
                datas == null ? string.Empty : string.Join(",", datas));
        }
    }
}
