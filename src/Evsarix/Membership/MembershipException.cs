/*
 * Error type for membership requests, which MembershipUnityMessageHelper builds from the reason
 * string of a bridge error table.
 */
namespace Evsarix.Membership
{
    public class MembershipException : EvsarixException
    {
        public MembershipException(string str) : base(str) { }
    }
}
