/*
 * Static wrappers that forward login, session, dialog and API requests to static methods on one
 * Java bridge class through Unity's AndroidJavaClass, so they work only when the game runs on
 * Android. Each call builds a fresh AndroidJavaClass handle, and nothing is cached or shared
 * between calls. Lists and tables are turned into JSON strings before they cross the bridge. The
 * void methods get their outcomes later, as messages that FacebookUnityMessageHandler passes to
 * the registered callbacks, together with a cargo table it reads from each dialog or API response.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Evsarix.Facebook
{
    public class Facebook
    {
        /// <summary>
        /// Fully qualified Java class name that every method below looks up. It must match the
        /// class in the Android plugin, or the Java lookup fails.
        /// </summary>
        public const string FacebookBridgeClass = "evsarix.unity.androidbridge.facebook.FacebookBridge";

        /// <summary>
        /// Parameterless overload: calls the Java loginForRead with no arguments, so the bridge
        /// decides which permissions to request.
        /// </summary>
        public static void LoginForRead()
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            bridgeClass.CallStatic("loginForRead");
        }

        public static void LoginForRead(List<string> permissions)
        {
            // A null list is sent as an empty JSON array rather than null, so the bridge always
            // receives a string.
            if (permissions == null) permissions = new List<string>();

            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            // For example, a list holding "a" and "b" is encoded as the JSON array ["a","b"] and
            // passed as a single string argument.
            bridgeClass.CallStatic("loginForRead", MiniJSON.jsonEncode(permissions.ToArray()));
        }

        /// <summary>
        /// Encodes permissions the same way as LoginForRead, but calls the bridge's
        /// loginForPublish.
        /// </summary>
        public static void LoginForPublish(List<string> permissions)
        {
            if (permissions == null) permissions = new List<string>();

            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            bridgeClass.CallStatic("loginForPublish", MiniJSON.jsonEncode(permissions.ToArray()));
        }

        /// <summary>
        /// Synchronous: the bool comes straight back from the Java call, whereas the login methods
        /// report their result later as an onFacebookLogin message.
        /// </summary>
        public static bool IsLoggedIn()
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            return bridgeClass.CallStatic<bool>("isLoggedIn");
        }


        public static void Logout()
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            bridgeClass.CallStatic("logout");
        }

        /// <summary>
        /// A null cargo is replaced by the literal "{}", so the bridge receives an empty JSON
        /// object instead of null.
        /// </summary>
        public static void ShowDialog(string action, Hashtable @params, Hashtable cargo)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            bridgeClass.CallStatic("showDialog", action, @params.toJson(), cargo == null ? "{}" : cargo.toJson());
        }

        public static bool canPresentShareDialog(Hashtable @params)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            return bridgeClass.CallStatic<bool>("canPresentShareDialog");
        }

        public static void ShowShareDialog(Hashtable @params, Hashtable cargo)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            bridgeClass.CallStatic("showShareDialog", @params.toJson(), cargo.toJson());
        }

        public static bool canPresentOpenGraphActionDialog(Hashtable @params)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            return bridgeClass.CallStatic<bool>("canPresentOpenGraphActionDialog");
        }

        public static void ShowOpenGraphActionDialog(Hashtable @params, Hashtable cargo)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            bridgeClass.CallStatic("showOpenGraphActionDialog", @params.toJson(), cargo.toJson());
        }

        /// <summary>
        /// Sends five strings: the graph path, the params as JSON, the permissions as a JSON array
        /// (empty when null), the HttpMethod enum's name from ToString, and the cargo as JSON or
        /// "{}" when null. The response comes back as an onFacebookApiRespond message.
        /// </summary>
        public static void ExecuteApi(string graphPath, Hashtable @params, List<string> permissions, HttpMethod httpMethod, Hashtable cargo)
        {
            if (permissions == null) permissions = new List<string>();

            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            bridgeClass.CallStatic("executeApi", graphPath, @params.toJson(), MiniJSON.jsonEncode(permissions.ToArray()), httpMethod.ToString(), cargo == null ? "{}" : cargo.toJson());
        }

        /// <summary>
        /// The file path is passed as a plain string for the bridge to read. Params and cargo are
        /// encoded the same way as in ExecuteApi.
        /// </summary>
        public static void ExecuteUploadPhotoApi(string filePath, Hashtable @params, Hashtable cargo)
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            bridgeClass.CallStatic("executeUploadPhotoApi", filePath, @params.toJson(), cargo == null ? "{}" : cargo.toJson());
        }

        /// <summary>
        /// Returned synchronously as whatever string the Java call hands back.
        /// </summary>
        public static string GetAccessToken()
        {
            AndroidJavaClass bridgeClass = new AndroidJavaClass(FacebookBridgeClass);
            return bridgeClass.CallStatic<string>("getAccessToken");
        }
    }
}
