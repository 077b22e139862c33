/*
 * Handles banner-ad callbacks and exposes static calls that ask the Android bridge to register and
 * load banners. Every message is first turned into a BannerAdEvent built from the bannerAdEvent
 * table, before the Method switch runs. Because of that, even init and dismiss messages need a
 * parsable bannerSize. Load messages add a BannerAdView from the response, and fail messages add a
 * BannerAdException built from the reason string.
 */
using System;
using UnityEngine;
using System.Collections;
namespace Evsarix.BannerAd{
	public class BannerAdUnityMessageHandler : IEvsarixCallbackUnityMessageHandler{
		public BannerAdUnityMessageHandler(){}
		public void HandleMessage(EvsarixCallbackUnityMessage evsarixCallbackUnityMessage, IEvsarixCallback evsarixCallback){
			if(evsarixCallback is IBannerAdCallback){
				var bannerCallback = evsarixCallback as IBannerAdCallback;

				//Decide action
				var bannerAdEventTable = evsarixCallbackUnityMessage.Params.OptTable("bannerAdEvent");
				// Enum.Parse is case-sensitive here. A bannerSize name not in BannerSize throws
				// ArgumentException, and a null name throws ArgumentNullException, so no callback
				// method runs.
				var bannerAdEvent = new BannerAdEvent( bannerAdEventTable.OptString("event"),
				                                           bannerAdEventTable.OptTable("cargo"),
				                                           (BannerSize)Enum.Parse(typeof(BannerSize), bannerAdEventTable.OptString("bannerSize"))
				                                           );
				
				switch(evsarixCallbackUnityMessage.Method){
				case "onBannerAdInit":
					bannerCallback.OnBannerAdInit(bannerAdEvent);
					break;
				case "onBannerAdLoad":
				{
					var bannerAdResponseTable = evsarixCallbackUnityMessage.Params.OptTable("bannerAdResponse");
					// The view is identified only by the objectId inside the nested bannerAdView
					// table.
					var bannerAdView = new BannerAdView(bannerAdResponseTable.OptTable("bannerAdView").OptString("objectId"));
					bannerCallback.OnBannerAdLoad( 
					                   bannerAdEvent,
					                   new BannerAdResponse(bannerAdView)
					                   );
				}break;
				case "onBannerAdDismiss":
					bannerCallback.OnBannerAdDismiss(bannerAdEvent);
					break;
				case "onBannerAdFail":
				{
					// Only the reason string of the exception table is kept.
					var exception = new BannerAdException(evsarixCallbackUnityMessage.Params.OptTable("exception").OptString("reason"));
					
					bannerCallback.OnBannerAdFail(bannerAdEvent, exception);
				}break;
				}
				
			}
		}
	}
	public class BannerAds{
		const string BannerAdsBridgeClass = "evsarix.unity.androidbridge.bannerad.BannerAdsBridge";
		public BannerAds(){}
		/// <summary>
		/// A null cargo is sent as the JSON text "{}", so the bridge always receives an object
		/// literal.
		/// </summary>
		public static void LoadBannerAd(string name, Hashtable cargo){
			ReferenceManager.INSTANCE.GetAndroidJavaClass(BannerAdsBridgeClass).
				CallStatic("loadBannerAd", name, cargo == null ? "{}" : cargo.toJson());
		}
		/// <summary>
		/// BannerSize travels by its enum name via ToString, which is the same form Enum.Parse
		/// expects when events come back.
		/// </summary>
		public static void RegisterBannerAd(String eventName, BannerSize bannerSize){
			ReferenceManager.INSTANCE.GetAndroidJavaClass(BannerAdsBridgeClass).
				CallStatic("registerBannerAd", eventName, bannerSize.ToString());
		}
		/// <summary>
		/// Overload without an event name; the bridge receives only the size.
		/// </summary>
		public static void RegisterBannerAd(BannerSize bannerSize){
			ReferenceManager.INSTANCE.GetAndroidJavaClass(BannerAdsBridgeClass).
				CallStatic("registerBannerAd", bannerSize.ToString());
		}
	}
	/// <summary>
	/// Properties have private setters, so an event cannot be changed after the handler builds it.
	/// </summary>
	public class BannerAdEvent {
		public BannerAdEvent (String @event, Hashtable cargo, BannerSize bannerSize) {
			Event = @event;
			Cargo = cargo;
			BannerSize = bannerSize;
		}
		public String Event { get; private set; }
		public Hashtable Cargo { get; private set; }
		public BannerSize BannerSize { get; private set; }
		public override string ToString ()
		{
			return string.Format ("[BannerAdEvent: Event={0}, Cargo={1}, BannerSize={2}]", Event, Cargo, BannerSize);
		}

	}
	public class BannerAdResponse{
		public BannerAdResponse(BannerAdView bannerAdView){ this.BannerAdView=bannerAdView; }
		public BannerAdView BannerAdView{ get; private set; }
	}
	public class BannerAdView:NativeUIView{
		public BannerAdView(string objId):base(objId){ }
	}
	public class BannerAdException:EvsarixException{
		public BannerAdException(string msg):base(msg){}
	}
}
