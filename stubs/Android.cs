// Stand-in for Unity's AndroidJavaObject/AndroidJavaClass and the native Android SDK behind them (ads, billing,
// sign-in and push services). Every call prints [android] CLASS.method(args) and returns what the native side's
// player set with NativeSdk.Answer, else the default. Built in: the callback center's group ids, and a store
// that answers unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			// The constructor arguments are ignored here, and only the class name is kept; Unity
			// passes them to the Java constructor.
			this.className = className;
		}

		public void Call(string methodName, params object[] args) { NativeSdk.Call<object>(className, methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return NativeSdk.Call<T>(className, methodName, args); }
		public void CallStatic(string methodName, params object[] args) { NativeSdk.Call<object>(className, methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return NativeSdk.Call<T>(className, methodName, args); }
		/// <summary>
		/// Reading a static field goes through the same path as a method call here, so it is
		/// printed and recorded as a call; Unity reads the Java field itself.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return NativeSdk.Call<T>(className, fieldName, new object[0]); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	/// <summary>
	/// The native side. An object a call returns is named CLASS.method, so its own calls can be answered too.
	/// </summary>
	public static class NativeSdk
	{
		const string CallbackCenter = "evsarix.unity.androidbridge.core.EvsarixCallbackCenterBridge";
		const string Store = "evsarix.unity.androidbridge.virtualstore.VirtualStoreBridge";
		const string PurchaseProxy = "evsarix.unity.androidbridge.virtualstore.PurchaseStatusCallbackCallbackProxy";
		static Dictionary<string, object> answers = new Dictionary<string, object>();
		static Dictionary<string, ArrayList> groups = new Dictionary<string, ArrayList>();
		static List<string> bought = new List<string>();
		static int lastGroup;

		/// <summary>
		/// Every call made, as printed.
		/// </summary>
		public static List<string> Calls = new List<string>();

		/// <summary>
		/// Billing answers unpaid; only a test sets this.
		/// </summary>
		public static bool Paid;

		public static void Answer(string className, string methodName, object value)
		{
			answers[className + "." + methodName] = value;
		}

		public static void Reset()
		{
			answers.Clear();
			groups.Clear();
			bought.Clear();
			Calls.Clear();
			Paid = false;
		}

		public static ICollection<string> Groups { get { return groups.Keys; } }

		internal static T Call<T>(string className, string methodName, object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")";
			Calls.Add(call);
			Console.WriteLine("[android] " + call);
			object answer = Builtin(className, methodName, args);
			if (answer == null && !answers.TryGetValue(className + "." + methodName, out answer) && typeof(T) == typeof(AndroidJavaObject))
			{
				answer = new AndroidJavaObject(className + "." + methodName);
			}
			return answer == null ? default(T) : answer is T ? (T)answer : (T)Convert.ChangeType(answer, typeof(T));
		}

		static object Builtin(string className, string methodName, object[] args)
		{
			if (className == CallbackCenter && (methodName == "addCallback" || methodName == "setCallback"))
			{
				string id = "group" + ++lastGroup;
				groups[id] = ((Hashtable)MiniJSON.jsonDecode((string)args[0]))["interfaces"] as ArrayList;
				return id;
			}
			if (className == CallbackCenter && methodName == "removeCallback")
			{
				Hashtable remove = (Hashtable)MiniJSON.jsonDecode((string)args[0]);
				if (((ArrayList)remove["events"]).Count == 0)
				{
					groups.Remove((string)remove["objectGroupId"]);
				}
			}
			if (className == Store && methodName.StartsWith("purchase"))
			{
				Hashtable result = new Hashtable { { "productPackage", Package((string)args[0]) } };
				if (Paid)
				{
					bought.Add((string)args[0]);
				}
				else
				{
					result["exception"] = new Hashtable { { "name", "EvsarixVirtualStoreException" }, { "reason", "payment declined" } };
				}
				SendToStore("onProductPackagePurchase", result);
			}
			if (className == Store && methodName == "restore")
			{
				SendToStore("onProductPackagesRestore", new Hashtable { { "productPackages", new ArrayList(bought.Select(Package).ToList()) } });
			}
			return null;
		}

		static Hashtable Package(string packageId)
		{
			return new Hashtable { { "objectId", packageId }, { "packageId", packageId }, { "productPackageBundles", new ArrayList() } };
		}

		/// <summary>
		/// UnitySendMessage("EvsarixGameObject", "HandleMessage", ...) to each group that has the purchase proxy.
		/// </summary>
		static void SendToStore(string method, Hashtable parameters)
		{
			foreach (KeyValuePair<string, ArrayList> group in groups.ToList())
			{
				foreach (Hashtable i in group.Value.OfType<Hashtable>().Where(i => (string)i["androidProxyClass"] == PurchaseProxy))
				{
					Hashtable message = new Hashtable { { "type", "callback" }, { "objectGroupId", group.Key }, { "handler", i["unityHandlerClass"] }, { "method", method }, { "params", parameters } };
					GameObject target = GameObject.Find("EvsarixGameObject");
					if (target != null)
					{
						target.SendMessage("HandleMessage", MiniJSON.jsonEncode(message));
					}
				}
			}
		}
	}
}
