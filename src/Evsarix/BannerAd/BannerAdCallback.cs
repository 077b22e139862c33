/*
 * Declares enums for banner placement and size, plus a callback for a banner's lifecycle: init,
 * load with a response, dismiss, and failure with an exception.
 */
using Evsarix.Bridges;

namespace Evsarix.BannerAd{
	/// <summary>
	/// Located position of banner to be placed.
	/// </summary>
	public enum BannerPosition{
		/// <summary>
		/// No explicit values: TOP_CENTER is 0 and BOTTOM_CENTER is 1, so reordering changes both
		/// numbers.
		/// </summary>
		TOP_CENTER,
		BOTTOM_CENTER
	}
	
	/// <summary>
	/// The available banner sizes of banner ad.
	/// </summary>
	public enum BannerSize{
		Size160x600,
		Size300x250,
		Size320x50,
		Size640x100,
		Size728x90,
		Size768x90,
	}
	
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.bannerad.BannerAdCallbackProxy",
		IosProxyClass = "EvsarixUnityBannerAdCallbackProxy",
		UnityHandlerClass = "Evsarix.BannerAd.BannerAdUnityMessageHandler")]
	public interface IBannerAdCallback : IEvsarixCallback{
		void OnBannerAdInit(BannerAdEvent bannerAdEvent);
		void OnBannerAdLoad(BannerAdEvent bannerAdEvent, BannerAdResponse bannerAdResponse);
		void OnBannerAdDismiss(BannerAdEvent bannerAdEvent);
		void OnBannerAdFail(BannerAdEvent bannerAdEvent, BannerAdException e);
	}
}
