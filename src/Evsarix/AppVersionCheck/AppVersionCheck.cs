/*
 * Wraps a native new-version notice in a NewAppVersion and hands it to an
 * IAppVersionCheckCallback. The Method is not checked, so any message reaching such a callback is
 * treated as a new version. NewAppVersion keeps only the object id, and GoToAppStore sends that id
 * back to the Android bridge.
 */
using UnityEngine;
using Evsarix;
using Evsarix.AppVersionCheck;
namespace Evsarix.AppVersionCheck{
	public class AppVersionCheckUnityMessageHandler : IEvsarixCallbackUnityMessageHandler{
		public AppVersionCheckUnityMessageHandler(){}
		public void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback){
			if(evsarixCallback is IAppVersionCheckCallback){
				var newAppVersionCallback = evsarixCallback as IAppVersionCheckCallback;
				var newAppVersionDict = evsarixUnityMessage.Params.OptTable("newAppVersion");
				// A missing or null isCriticalUpdate becomes false.
				var newAppVersion = new NewAppVersion(newAppVersionDict.OptString("objectId"), newAppVersionDict.OptBool("isCriticalUpdate") ?? false);
				newAppVersionCallback.OnNewVersionAvailable(newAppVersion);
			}
		}
	}
	public class NewAppVersion : BridgedObject{
		public const string NewAppVersionBridgeClass = "evsarix.unity.androidbridge.appversioncheck.AppVersionCheckBridge$NewAppVersion";
		public NewAppVersion(string objectId, bool isCriticalUpdate):base(objectId){
			this.IsCriticalUpdate = isCriticalUpdate;
		}
		public bool IsCriticalUpdate{ get; set; }
		public void GoToAppStore(){
			// The C# wrapper and the Java object are linked only by ObjectId, which is passed to
			// the static gotoAppStore call.
			ReferenceManager.INSTANCE.GetAndroidJavaClass(NewAppVersionBridgeClass).CallStatic("gotoAppStore", ObjectId);
		}
		public override string ToString ()
		{
			return string.Format ("[NewAppVersion: IsCriticalUpdate={0}]", IsCriticalUpdate);
		}
	}
}
