using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Evsarix {
	/// <summary>
	/// Center that manages callbacks registered by user.
	/// </summary>
	public class EvsarixCallbackCenter
	{
		/// <summary>
		/// Fully qualified Java class name; it must match the native bridge class exactly or every
		/// AndroidJavaClass call here fails at runtime.
		/// </summary>
		public const string AndroidEvsarixCallbackCenterBridgeClass = "evsarix.unity.androidbridge.core.EvsarixCallbackCenterBridge";
		/// <summary>
		/// Maps the native object group id returned by the bridge to the callback object, so one
		/// callback instance has at most one group id.
		/// </summary>
		private Dictionary<System.String, IEvsarixCallback> callbacks = new Dictionary<System.String, IEvsarixCallback>();


		/// <summary>
		/// Adds a callback for specific call back event.
		/// Each call back event can ONLY call set one callback.
		/// </summary>
		/// <param name="evsarixCallback">Evsarix callback.</param>
		/// <param name="events">Events.</param>
		public void AddCallback(IEvsarixCallback evsarixCallback, params string[] events){
			RegisterCallback(evsarixCallback, false, events);
		}

		/// <summary>
		/// Sets a callback for specific call back event.
		/// If callback for certain event exists, the new callback will replace the old callback.
		/// </summary>
		/// <param name="evsarixCallback">Evsarix callback.</param>
		/// <param name="events">Events.</param>
		public void SetCallback(IEvsarixCallback evsarixCallback, params string[] events){
			RegisterCallback(evsarixCallback, true, events);
		}

		/// <summary>
		/// A callback object already present is ignored whole, so registering it again with more
		/// events neither adds them nor reaches the bridge.
		/// </summary>
		private void RegisterCallback(IEvsarixCallback evsarixCallback, bool setCallback, params string[] events){
			if (!callbacks.ContainsValue (evsarixCallback)) {
				Hashtable callbackHash = new Hashtable ();
				// The interface list tells the native side which proxy classes to build and which
				// Unity handler class to name in messages back.
				callbackHash.Add ("interfaces", getInterfaces (evsarixCallback));
				callbackHash.Add ("events",new ArrayList (events));

				string callbackJson = MiniJSON.jsonEncode(callbackHash);
				// The bridge returns the new group id; null means native registration failed and
				// nothing is stored locally.
				string groupObjId = new AndroidJavaClass (AndroidEvsarixCallbackCenterBridgeClass)
					.CallStatic<string> (setCallback ? "setCallback" : "addCallback", callbackJson);

				if(groupObjId != null){
					callbacks.Add (groupObjId, evsarixCallback);
					Debug.Log ("msg sent to bridge:"+callbackJson);
					Debug.Log ("new callback added, objectGroupId:" + groupObjId);
				} else {
					Debug.LogError ("Register native proxy callback failed");
				}
			} else {
				Debug.Log ("callback is already registered");
			}
		}

		/// <summary>
		/// Removes callback for specified callback events.
		/// </summary>
		/// <param name="evsarixCallback">Evsarix callback.</param>
		/// <param name="events">Events needs to remove.</param>
		public void RemoveCallback(IEvsarixCallback evsarixCallback, params string[] events){
			// FirstOrDefault yields a default pair with a null Key when the callback is unknown,
			// which the null check below relies on.
			KeyValuePair<string, IEvsarixCallback> callbackPair = callbacks.FirstOrDefault(x => x.Value == evsarixCallback);
			string groupId = callbackPair.Key;
			if (groupId != null) {
				// The local entry is dropped only when no events are named, so messages for the
				// events still registered keep reaching the callback.
				if (events.Length == 0) {
					callbacks.Remove (groupId);
				}
				Hashtable removeCallbackHash = new Hashtable ();
				removeCallbackHash.Add ("objectGroupId", groupId);
				removeCallbackHash.Add ("events", new ArrayList (events));
				string removeCallbackJson = MiniJSON.jsonEncode (removeCallbackHash);

				new AndroidJavaClass (AndroidEvsarixCallbackCenterBridgeClass)
					.CallStatic ("removeCallback", removeCallbackJson);
			}
		}
		
		/// <summary>
		/// Only interfaces deriving from IEvsarixCallback and carrying EvsarixInterfaceAttribute
		/// are sent; an interface with two such attributes gives two entries.
		/// </summary>
		private ArrayList getInterfaces(IEvsarixCallback evsarixCallback){
			var list = new ArrayList();
			foreach(Type type in evsarixCallback.GetType().GetInterfaces()){
				if (typeof(IEvsarixCallback).IsAssignableFrom(type)){
					foreach(var attr in type.GetCustomAttributes(true)){
						if (attr is EvsarixInterfaceAttribute){
							string androidProxyClass = (attr as EvsarixInterfaceAttribute).AndroidProxyClass;
							string unityHandlerClass = (attr as EvsarixInterfaceAttribute).UnityHandlerClass;
							Hashtable jsonObj = new Hashtable();
							jsonObj.Add("androidProxyClass", androidProxyClass);
							jsonObj.Add("unityHandlerClass", unityHandlerClass);
							list.Add(jsonObj);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Handles the unity message.
		/// </summary>
		/// <param name="msg">Message.</param>
		public void HandleUnityMessage(EvsarixCallbackUnityMessage msg){
			Debug.Log("[CallbackCenter]HandleUnityMessage:" + msg.ToString());
			string handlerClassName = msg.HandlerClassName;

			//fully qulified class name with package name, e.g. Evsarix.EvsarixUnityMessageHandler
			Type handlerClass = Reflection.getType (handlerClassName);

			if (handlerClass != null) {
				// A fresh handler is created for every message, so handlers keep no state between
				// messages.
				var handler = Activator.CreateInstance (handlerClass);
				// Messages whose group id was never registered or already removed are dropped with
				// an error.
				if(handler != null && handler is IEvsarixCallbackUnityMessageHandler && callbacks.ContainsKey(msg.ObjectGroupId)){
					Debug.Log("pass to message handler");
					(handler as IEvsarixCallbackUnityMessageHandler).HandleMessage (msg, callbacks [msg.ObjectGroupId]);
				} else {
					Debug.LogError("can not handle callback message");	
				}
			} else {
				Debug.Log ("type not found:" + handlerClassName);
			}
		}
	}
}
