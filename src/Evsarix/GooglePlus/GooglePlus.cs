/*
 * Declares the GooglePlus exception types and static wrappers that call a Java bridge class
 * through AndroidJavaClass for login, logout, login state and loading a +1 button. The void calls
 * report back later as messages that GooglePlusUnityMessageHandler handles; only IsLoggedIn
 * returns its answer directly.
 */
using UnityEngine;

namespace Evsarix.GooglePlus
{
    public class GooglePlusException : EvsarixException
    {
        public GooglePlusException(string str) : base(str) { }
    }

    public class GooglePlusSessionException : GooglePlusException
    {
        public GooglePlusSessionException(string str) : base(str) { }
    }

    public class GooglePlus
    {
        public const string GooglePlusBridgeClass = "evsarix.unity.androidbridge.googleplus.GooglePlusBridge";

        public static void Login()
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(GooglePlusBridgeClass);
            bridgeClass.CallStatic("login");
        }

        /// <summary>
        /// The revoke flag is passed straight to the bridge as a Java boolean.
        /// </summary>
        public static void Logout(bool revoke)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(GooglePlusBridgeClass);
            bridgeClass.CallStatic("logout", revoke);
        }

        public static bool IsLoggedIn()
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(GooglePlusBridgeClass);
            return bridgeClass.CallStatic<bool>("isLoggedIn");
        }

        /// <summary>
        /// The loaded button arrives later as an onGooglePlusOneButtonLoad message that carries its
        /// object id.
        /// </summary>
        public static void LoadPlusOneButton(string url)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(GooglePlusBridgeClass);
            bridgeClass.CallStatic("loadPlusOneButton", url);
        }
    }
}
