/*
 * Static front end to the Android takeovers bridge class. It forwards load and has-takeover
 * requests and the built-in UI switch to static Java methods. LoadTakeover serialises the cargo to
 * JSON and sends "{}" when the cargo is null.
 */
using System.Collections;
using UnityEngine;
using Evsarix;

namespace Evsarix.Takeover
{
	public class Takeovers 
	{
		public const string TakeoversBridgeClass = "evsarix.unity.androidbridge.takeover.TakeoversBridge";

		public Takeovers ()
		{}

		/// <summary>
		/// Cached value returned by the getter; it starts as true and is never read back from Java.
		/// </summary>
		private static bool showBuiltinUI = true;
		    
		public static bool ShowBuiltinUI
		{
			get
			{
				return showBuiltinUI;
			}
			// Updates the cache and then pushes the value to Java through a newly built
			// AndroidJavaClass, not the instance held by ReferenceManager used elsewhere here.
			set
			{
				showBuiltinUI = value;
				AndroidJavaClass takeoverBridgeClazz = new AndroidJavaClass (TakeoversBridgeClass);
				takeoverBridgeClazz.CallStatic("setShowBuiltinUI", value);
			}
		}

		public static void LoadTakeover(string name, string feature, Hashtable cargo)
		{
			AndroidJavaClass takeoversBridge = ReferenceManager.INSTANCE.GetAndroidJavaClass(TakeoversBridgeClass);
			takeoversBridge.CallStatic("loadTakeover", name, feature, cargo == null? "{}" : MiniJsonExtensions.toJson(cargo));
		}

		public static bool HasTakeover(string name)
		{
			AndroidJavaClass takeoversBridge = ReferenceManager.INSTANCE.GetAndroidJavaClass(TakeoversBridgeClass);
			return takeoversBridge.CallStatic<bool>("hasTakeover", name);
		}
	}
}
