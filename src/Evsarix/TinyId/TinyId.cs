/*
 * Static calls that ask the Android tiny-id bridge to create a new id or look up an existing one.
 * Neither call returns a result to C#.
 */
using Evsarix;
using UnityEngine;

namespace Evsarix.TinyId
{
	public class TinyId
	{
		public const string TinyIdBridgeClass = "evsarix.unity.androidbridge.tinyid.TinyIdBridge";

		public TinyId ()
		{
		}

		public static void Create()
		{
			AndroidJavaClass tinyIdBridgeClass = new AndroidJavaClass(TinyIdBridgeClass);
			tinyIdBridgeClass.CallStatic("create");
		}

		public static void Find(string tinyId)
		{
			AndroidJavaClass tinyIdBridgeClass = new AndroidJavaClass(TinyIdBridgeClass);
			tinyIdBridgeClass.CallStatic("find", tinyId);
		}
	}
}
