/*
 * Holds one app-state conflict reported by the Java bridge: the device name, whether data exists,
 * the last-modified time and the data table, all fixed at construction. Restore and Replace
 * resolve it by passing only the inherited ObjectId to the static methods of the nested Java class
 * AppStateBridge$AppStateConflict.
 */
using System;
using System.Collections;
using Evsarix.AndroidBridge;
using Evsarix.iOSBridge;
using UnityEngine;

namespace Evsarix.AppState {
	public class AppStateConflict : BridgedObject {
		private const string AppStateConflictBridgeClass = "evsarix.unity.androidbridge.appstate.AppStateBridge$AppStateConflict";
		public AppStateConflict(string objectId, string deviceName, bool? hasData, DateTime lastModified, Hashtable data) :base(objectId)
		{
			this.DeviceName = deviceName;
			this.HasData = hasData;
			this.LastModified = lastModified;
			this.Data = data;
		}
		public string DeviceName {
			get;
			private set;
		}
		/// <summary>
		/// Nullable, so a missing answer stays null and prints as an empty value in ToString.
		/// </summary>
		public bool? HasData {
			get;
			private set;
		}
		public DateTime LastModified {
			get;
			private set;
		}
		public Hashtable Data {
			get;
			private set;
		}
		public void Restore() {
			AndroidJavaClass appStateConflictBridgeClass = ReferenceManager.INSTANCE.GetAndroidJavaClass(AppStateConflictBridgeClass);
			appStateConflictBridgeClass.CallStatic("restore", new object[] {ObjectId});
		}
		public void Replace() {
			AndroidJavaClass appStateConflictBridgeClass = ReferenceManager.INSTANCE.GetAndroidJavaClass(AppStateConflictBridgeClass);
			appStateConflictBridgeClass.CallStatic("replace", new object[] {ObjectId});
		}
		
		public override string ToString() {
		    // Data is formatted with Hashtable's ToString, which prints its type name rather than
		    // its entries.
		    return string.Format("[AppStateConflict: DeviceName={0}, HasData={1}, LastModified={2}, Data={3}]", DeviceName, HasData, LastModified, Data);
		}
	}
}
