/*
 * Controls a native view held on the Java side and named by the ObjectId inherited from
 * BridgedObject. Each method calls a static method on the nested bridge class through
 * ReferenceManager's class cache, with that id as the first argument.
 */
using UnityEngine;

namespace Evsarix
{
	public class NativeUIView : BridgedObject
	{

		/// <summary>
		/// The $ marks a nested Java class inside EvsarixBridge.
		/// </summary>
		private string NativeUIViewBridgeClass = "evsarix.unity.androidbridge.core.EvsarixBridge$NativeUIView";
		public NativeUIView (string objId):base(objId)
		{
		}

		public void Remove(){
			ReferenceManager.INSTANCE.GetAndroidJavaClass(NativeUIViewBridgeClass).CallStatic("remove", ObjectId);
		}

		public void Hide(){
			ReferenceManager.INSTANCE.GetAndroidJavaClass(NativeUIViewBridgeClass).CallStatic("hide", ObjectId);
		}

		public void Show(int x, int y){
			ReferenceManager.INSTANCE.GetAndroidJavaClass(NativeUIViewBridgeClass).CallStatic("show", ObjectId, x, y);
		}

		public enum UIPosition{
			TOP_CENTER,
			BOTTOM_CENTER
		}

		/// <summary>
		/// The enum member's name, for example "TOP_CENTER", is sent as the position string.
		/// </summary>
		public void Show(UIPosition position){
			ReferenceManager.INSTANCE.GetAndroidJavaClass(NativeUIViewBridgeClass).CallStatic("show", ObjectId, position.ToString());
		}

		public override string ToString () {
			return "[BannerAdResponse: ]";
		}
	}
}
