/*
 * Static wrappers over the SinaWeibo Java bridge for login, logout, login state and the access
 * token. The token comes back as a JSON string that SinaWeiboAccessToken.Parse reads, and a null
 * string gives a null token.
 */
using UnityEngine;
using Evsarix;

namespace Evsarix.SinaWeibo
{
	public class SinaWeibo
	{
		public const string SinaWeiboBridgeClass = "evsarix.unity.androidbridge.sinaweibo.SinaWeiboBridge";

		public SinaWeibo ()
		{

		}

		public static void Login()
		{
			new AndroidJavaClass(SinaWeiboBridgeClass).CallStatic("login");
		}

		public static void Logout()
		{
			new AndroidJavaClass(SinaWeiboBridgeClass).CallStatic("logout");
		}

		public static bool IsLoggedIn()
		{
			return new AndroidJavaClass(SinaWeiboBridgeClass).CallStatic<bool>("isLoggedIn");
		}

		public static SinaWeiboAccessToken GetAccessToken()
		{
			string jsonStr = new AndroidJavaClass(SinaWeiboBridgeClass).CallStatic<string>("accessToken");
			if (jsonStr == null) return null;
			return SinaWeiboAccessToken.Parse(jsonStr);
		}
	}
}
