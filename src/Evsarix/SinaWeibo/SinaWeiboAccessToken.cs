/*
 * Holds a Sina Weibo access token read from a JSON string. Parse decodes the text into a table and
 * copies the token, expiry time and user id fields into a new instance.
 */
using System.Collections;

namespace Evsarix.SinaWeibo
{
	public class SinaWeiboAccessToken
	{
		public SinaWeiboAccessToken ()
		{
		}

		public string Token { get; set; }
		public long? ExpiresTime { get; set; }
		public string UId { get; set; }

		public static SinaWeiboAccessToken Parse(string json)
		{
			try {
				Hashtable accessTokenTable = MiniJSON.jsonDecode(json) as Hashtable;
				SinaWeiboAccessToken accessToken = new SinaWeiboAccessToken () {
					Token = accessTokenTable.OptString ("token"),
					ExpiresTime = accessTokenTable.OptLong ("expiresTime"),
					UId = accessTokenTable.OptString ("uId")
				};
				return accessToken;
			} catch {
				return null;
			}
		}

		public override string ToString ()
		{
			return string.Format ("[SinaWeiboAccessToken: Token={0}, ExpiresTime={1}, UId={2}]", Token, ExpiresTime, UId);
		}
	}
}
