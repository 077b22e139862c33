/*
 * Wraps a native store-info object named by ObjectId. The local price is fetched from the Java
 * bridge on every read, so each ToString call also crosses into Java.
 */
using UnityEngine;
using Evsarix;

namespace Evsarix.VirtualStore
{
	public class AppStoreInfo : BridgedObject
	{
		public const string AppStoreInfoBridgeClass = "evsarix.unity.androidbridge.virtualstore.VirtualStoreBridge$AppStoreInfo";

		public AppStoreInfo (string objectId) : base (objectId)
		{
		}

		public string LocalPriceWithCurrency {
			get {
				return ReferenceManager.INSTANCE.GetAndroidJavaClass(AppStoreInfoBridgeClass).CallStatic<string> ("getPriceWithCurrency", ObjectId);
			}
		}

		public override string ToString ()
		{
			return string.Format ("[AppStoreInfo: LocalPriceWithCurrency={0}]", LocalPriceWithCurrency);
		}
	}
}
