/*
 * Reports named app events on Android by calling the static report method of the Java bridge
 * class, either with the name alone or with the name and an argument table serialized to JSON.
 */
using Evsarix;
using Evsarix.iOSBridge;
using Evsarix.AndroidBridge;
using UnityEngine;

namespace Evsarix.AppEvent
{	
	public class AppEvents
	{	
		public const string AppEventBridgeClass = "evsarix.unity.androidbridge.appevent.AppEventsBridge";
		
		public AppEvents()
		{
			
		}
		
		public static void Report(string eventName)
		{
			// A new AndroidJavaClass is created on every call instead of going through
			// ReferenceManager.
			AndroidJavaClass appEventBridgeClass =  new AndroidJavaClass(AppEventBridgeClass);
			appEventBridgeClass.CallStatic("report", new object[] {eventName});
		}
		
		public static void Report(string eventName, System.Collections.Hashtable @params)
		{
			AndroidJavaClass appEventBridgeClass =  new AndroidJavaClass(AppEventBridgeClass);
			// A null table is sent as "{}", so this overload always makes the two-argument call.
			appEventBridgeClass.CallStatic("report", new object[] {eventName, @params == null? "{}":@params.toJson()});
		}
	}
	
}
