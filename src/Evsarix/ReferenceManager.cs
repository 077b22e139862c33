/*
 * Process-wide singleton that caches AndroidJavaClass handles by class name. It also obtains the
 * Java object manager on first use, and native objects are looked up by id through that manager.
 */
using System.Collections.Generic;
using UnityEngine;
using Evsarix;

namespace Evsarix
{
	public class ReferenceManager
	{
		private AndroidJavaObject nativeObjectManager;
		private Dictionary<string, AndroidJavaClass> classes = new Dictionary<string, AndroidJavaClass>();

		private static ReferenceManager instance = new ReferenceManager();

		public static ReferenceManager INSTANCE{
			get{
				return instance;
			}
		}

		public AndroidJavaClass GetAndroidJavaClass(string className){
			// The first request for a name creates and stores the handle; later requests return
			// that same handle.
			if(!classes.ContainsKey(className)){
				AndroidJavaClass cls = new AndroidJavaClass(className);
				classes.Add(className, cls);
			}
			return classes[className];
		}

		public AndroidJavaObject GetNativeObject(string objectId){
			return GetNativeObjectManager().Call<AndroidJavaObject>("getObject",objectId);
		}

		private AndroidJavaObject GetNativeObjectManager(){
			if(nativeObjectManager == null){
				// The manager comes from the static getInstance call and is kept. A null result
				// leaves the field null, so the next call asks again.
				nativeObjectManager = new AndroidJavaClass(EvsarixConstant.AndroidObjectManagerClassName).CallStatic<AndroidJavaObject>("getInstance");
			}
			return nativeObjectManager;
		}

		public AndroidJavaObject CurrentActivity{
			get{
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				return jc.GetStatic<AndroidJavaObject>("currentActivity");
			}
		}
	}
}
