/*
 * Decodes every membership message into a member wrapper, an identity list, cargo, a profile and
 * an exception before it looks at the method name, then calls the matching IMembershipCallback
 * member. Each callback receives only the pieces its signature takes, so onMemberExpire passes
 * just the member and the profile callbacks leave out member and identities. Unknown method names
 * are still decoded, and the result is then dropped.
 */
using System.Collections;
using System.Collections.Generic;

namespace Evsarix.Membership
{
    public class MembershipUnityMessageHandler : IEvsarixCallbackUnityMessageHandler
    {
        public MembershipUnityMessageHandler()
        {
        }

        public void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback)
        {
            if (evsarixCallback is IMembershipCallback)
            {
                IMembershipCallback membershipCallback = evsarixCallback as IMembershipCallback;

                Hashtable obj = evsarixUnityMessage.Params.OptTable("member");
                // A missing member table gives null; otherwise Member.Create reuses a live wrapper
                // for the same objectId.
                Member member = obj == null ? null : Member.Create(obj.OptString("objectId"));
                // If the identities array is absent, ToIdentities returns null, because iterating
                // a null ArrayList throws and the exception is caught.
                List<Identity> identities = MembershipUnityMessageHelper.ToIdentities(evsarixUnityMessage.Params.OptArray("identities"));
                Hashtable cargo = evsarixUnityMessage.Params.OptTable("cargo");
                Profile profile = MembershipUnityMessageHelper.ToMemberProfile(evsarixUnityMessage.Params.OptTable("profile"));
                MembershipException exception = MembershipUnityMessageHelper.ToMembershipException(evsarixUnityMessage.Params.OptTable("exception"));

                switch (evsarixUnityMessage.Method)
                {
                    case "onMemberFind":
                        membershipCallback.OnMemberFind(member, identities, cargo, exception);
                        break;

                    case "onMemberCreate":
                        membershipCallback.OnMemberCreate(member, identities, cargo, exception);
                        break;

                    case "onMemberExpire":
                        membershipCallback.OnMemberExpire(member);
                        break;

                    case "onMemberLink":
                        membershipCallback.OnMemberLink(member, identities, cargo, exception);
                        break;

                    case "onMemberUnlink":
                        membershipCallback.OnMemberUnlink(member, identities, cargo, exception);
                        break;

                    case "onProfileFind":
                        membershipCallback.OnProfileFind(profile, cargo, exception);
                        break;

                    case "onProfileUpdate":
                        membershipCallback.OnProfileUpdate(profile, cargo, exception);
                        break;
                }
            }
        }
    }

}
