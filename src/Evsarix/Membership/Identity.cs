/*
 * Immutable provider-and-id pair that names an external account. It can be built from an enum,
 * from plain strings or from a decoded JSON table, and ToHashtable turns it back into a table
 * before it is sent to the bridge.
 */
using System;
using System.Collections;

namespace Evsarix.Membership
{
    public class Identity
    {
        public Identity(IdentityProvider provider, string id)
        {
            // The enum name is lower-cased, so a value named Google is stored as "google".
            Init(provider.ToString().ToLower(), id);
        }

        public Identity(string provider, string id)
        {
            Init(provider, id);
        }

        public Identity(Hashtable identity)
        {
            Init(identity.OptString("provider"), identity.OptString("id"));
        }

        public string Provider { get; private set; }

        public string Id { get; private set; }


        private void Init(string provider, string id)
        {
            Provider = provider; Id = id;
        }

        /// <summary>
        /// Uses the same keys that the Hashtable constructor reads, so new
        /// Identity(x.ToHashtable()) gives an equal provider and id.
        /// </summary>
        public Hashtable ToHashtable()
        {
            Hashtable ret = new Hashtable();
            ret.Add("provider", Provider);
            ret.Add("id", Id);

            return ret;
        }

        public override string ToString()
        {
            return string.Format("[Identity: Provider={0}, Id={1}]",
                Provider, Id);
        }
    }
}
