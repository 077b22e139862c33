/*
 * Three-level exception hierarchy under EvsarixException: a general SinaWeibo error, a session
 * error, and a cancelled-session error that is also a session error, so catching
 * SinaWeiboSessionException covers both of the last two.
 */
using UnityEngine;

namespace Evsarix.SinaWeibo
{
    public class SinaWeiboException : EvsarixException
    {
        public SinaWeiboException(string str) : base(str) { }
    }

    public class SinaWeiboSessionException : SinaWeiboException
    {
        public SinaWeiboSessionException(string str) : base(str) { }
    }

    public class SinaWeiboSessionCancelledException : SinaWeiboSessionException
    {
        public SinaWeiboSessionCancelledException(string str) : base(str) { }
    }
}
