/*
 * Receives callbacks from every Evsarix feature the class implements and logs each one through the
 * IColorizedOutput given to the constructor, with a colour per feature group. Each handler hands
 * its arguments and the running method, found by reflection, to Log, which turns them into one
 * bordered text block. A few handlers also keep state between calls: the last member from find,
 * create or expire, the current banner view and +1 button (each new one removes and replaces the
 * previous), and the latest new-version notice. App-state conflicts are resolved with Replace or
 * Restore according to ConflictResolution, which starts as Restore.
 */
using System;
using Evsarix;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public class MyCallback : 
	Evsarix.AppEvent.IAppEventCallback,
	Evsarix.AppState.IAppStateCallback,
	Evsarix.AppVersionCheck.IAppVersionCheckCallback,
	Evsarix.BannerAd.IBannerAdCallback,
	Evsarix.IAppLaunchCallback,
	Evsarix.IUnauthorizedAccessCallback,
	Evsarix.IEvsarixCallback,
	Evsarix.ITextMessageCallback,
	Evsarix.IUntypedMessagecallback,
	Evsarix.IOptOutChangeCallback,
	Evsarix.CrashReport.ICrashReportCallback,
	Evsarix.Facebook.IFacebookApiCallback,
	Evsarix.Facebook.IFacebookDialogCallback,
	Evsarix.Facebook.IFacebookSessionCallback,
	Evsarix.GooglePlus.IGooglePlusOneButtonCallback,
	Evsarix.GooglePlus.IGooglePlusSessionCallback,
	Evsarix.Membership.IMembershipCallback,
	Evsarix.PushNotification.IPushMessageCallback,
	Evsarix.PushNotification.IPushNotificationCallback,
	Evsarix.SinaWeibo.ISinaWeiboSessionCallback,
	Evsarix.Takeover.ITakeoverCallback,
	Evsarix.TinyId.ITinyIdCallback,
	Evsarix.VirtualStore.IProductMessageCallback,
	Evsarix.VirtualStore.IPurchaseStatusCallback,
	Evsarix.VirtualStore.ISubscriptionStatusCallback,
	Evsarix.VirtualStore.IVirtualStoreCallback
{
	/// <summary>
	/// Choice applied in OnAppStateConflict: Replace calls AppStateConflict.Replace, Restore calls
	/// AppStateConflict.Restore.
	/// </summary>
	public enum AppStateConflictResolution {Replace, Restore}
	
	/// <summary>
	/// Output sink also used by MyApiHandler; the second argument is a colour name such as "green"
	/// or "olive".
	/// </summary>
	public interface IColorizedOutput 
	{
		void print(string text, string color);
	}
	
	/// <summary>
	/// Log uses this for every handler, so it must be non-null before any callback arrives; the
	/// constructor sets it, but the public setter can replace it.
	/// </summary>
	public IColorizedOutput Output {
		get;
		set;
	}
	
	/// <summary>
	/// Last member seen by OnMemberFind, OnMemberCreate or OnMemberExpire; a failed find or create
	/// stores null here, while OnMemberLink and OnMemberUnlink leave it unchanged.
	/// </summary>
	public Evsarix.Membership.Member member {
		get;
		set;
	}
	
	public AppStateConflictResolution ConflictResolution {
		get;
		set;
	}
	
	/// <summary>
	/// Banner currently on screen, replaced in OnBannerAdLoad; null until the first banner loads.
	/// </summary>
	public Evsarix.BannerAd.BannerAdView BannerAdView{
		get;
		set;
	}
	
	/// <summary>
	/// Button currently on screen, replaced in OnGooglePlusOneButtonLoad; null until the first
	/// button loads.
	/// </summary>
	public Evsarix.GooglePlus.PlusOneButton PlusOneButton{
		get;
		set;
	}

	/// <summary>
	/// Set only by OnNewVersionAvailable, which does not log its contents.
	/// </summary>
	public Evsarix.AppVersionCheck.NewAppVersion NewAppVersion {
		get;
		set;
	}

	public MyCallback(IColorizedOutput output)
	{
		this.Output = output;
		// Conflicts are restored unless a caller switches this to Replace.
		this.ConflictResolution = AppStateConflictResolution.Restore;
	}
	
	public void OnAppLaunch (long lastLaunchTime, int totalLaunches, bool newDay)
	{
		// The three launch values are folded into one string, so Log prints a single String
		// parameter, e.g. "Last Launch timeStamp 1000, Total Launches 3, isNewDay True".
		Log("green", MethodInfo.GetCurrentMethod(), string.Format("Last Launch timeStamp {0}, Total Launches {1}, isNewDay {2}", lastLaunchTime, totalLaunches, newDay));
	}
	
	public void OnAccessDeny ()
	{
		// With no parameters Log prints an empty parameter list under the method name.
		Log("green", MethodInfo.GetCurrentMethod());
	}
	
	public void OnTinyIdCreate (string tinyId, Evsarix.TinyId.TinyIdException exception)
	{
		Log("white", MethodInfo.GetCurrentMethod(), tinyId, exception);
	}
	
	public void OnTinyIdFind (string tinyId, Evsarix.TinyId.TinyIdException exception)
	{
		Log("white", MethodInfo.GetCurrentMethod(), tinyId, exception);
	}
	
	/// <summary>
	/// Stores the member even when it is null, then logs one summary string in which each null part
	/// is written as "null"; identities are joined with commas through their ToString, and only the
	/// exception's Message is shown.
	/// </summary>
	public void OnMemberFind (Evsarix.Membership.Member member, System.Collections.Generic.List<Evsarix.Membership.Identity> identities, System.Collections.Hashtable cargo, Evsarix.Membership.MembershipException exception)
	{
		this.member = member;
		Log("olive", MethodInfo.GetCurrentMethod(),
							string.Format("Member:{0} Identities:{1} Exception:{2} Cargo:{3}",
											member == null? "null":member.MemberId,
											identities == null? "null":string.Join(",", identities.Select(id => id.ToString()).ToArray()),
											exception == null?"null":exception.Message,
											cargo == null? "null":cargo.ToString()));
	}
	
	public void OnMemberCreate (Evsarix.Membership.Member member, System.Collections.Generic.List<Evsarix.Membership.Identity> identities, System.Collections.Hashtable cargo, Evsarix.Membership.MembershipException exception)
	{
		this.member = member;
		Log("olive", MethodInfo.GetCurrentMethod(),
							string.Format("Member:{0} Identities:{1} Exception:{2} Cargo:{3}",
											member == null? "null":member.MemberId,
											identities == null? "null":string.Join(",", identities.Select(id => id.ToString()).ToArray()),
											exception == null?"null":exception.Message,
											cargo == null? "null":cargo.ToString()));
	}
	
	/// <summary>
	/// member must be non-null here because MemberId is read without a check.
	/// </summary>
	public void OnMemberExpire (Evsarix.Membership.Member member)
	{
		this.member = member;
		Log("olive", MethodInfo.GetCurrentMethod(),
							string.Format("Member:{0}", member.MemberId));
	}
	
	/// <summary>
	/// Unlike find and create, linking does not update the stored member.
	/// </summary>
	public void OnMemberLink (Evsarix.Membership.Member member, System.Collections.Generic.List<Evsarix.Membership.Identity> identities, System.Collections.Hashtable cargo, Evsarix.Membership.MembershipException exception)
	{
		Log("olive", MethodInfo.GetCurrentMethod(),
							string.Format("Member:{0} Identities:{1} Exception:{2} Cargo:{3}",
											member == null? "null":member.MemberId,
											identities == null? "null":string.Join(",", identities.Select(id => id.ToString()).ToArray()),
											exception == null?"null":exception.Message,
											cargo == null? "null":cargo.ToString()));
	}
	
	public void OnMemberUnlink (Evsarix.Membership.Member member, System.Collections.Generic.List<Evsarix.Membership.Identity> identities, System.Collections.Hashtable cargo, Evsarix.Membership.MembershipException exception)
	{
		Log("olive", MethodInfo.GetCurrentMethod(),
							string.Format("Member:{0} Identities:{1} Exception:{2} Cargo:{3}",
											member == null? "null":member.MemberId,
											identities == null? "null":string.Join(",", identities.Select(id => id.ToString()).ToArray()),
											exception == null?"null":exception.Message,
											cargo == null? "null":cargo.ToString()));
	}
	
	public void OnProfileFind (Evsarix.Membership.Profile profile, System.Collections.Hashtable cargo, Evsarix.Membership.MembershipException exception)
	{
		Log("olive", MethodInfo.GetCurrentMethod(), profile, cargo, exception);
	}
	
	public void OnProfileUpdate (Evsarix.Membership.Profile profile, System.Collections.Hashtable cargo, Evsarix.Membership.MembershipException exception)
	{
		Log("olive", MethodInfo.GetCurrentMethod(), profile, cargo, exception);
	}
	
	/// <summary>
	/// The list is converted to an array and passed as one entry of the params array, so a null
	/// list throws before Log runs.
	/// </summary>
	public void OnSubscriptionCheck (System.Collections.Generic.List<Evsarix.VirtualStore.ProductPackage> productPackages, Evsarix.VirtualStore.VirtualStoreException exception)
	{
		Log("yellow", MethodInfo.GetCurrentMethod(), productPackages.ToArray(), exception);
	}
	
	public void OnProductsQuery (System.Collections.Generic.List<Evsarix.VirtualStore.Product> products, Evsarix.VirtualStore.VirtualStoreException exception)
	{
		// Each product becomes its ToString text and the texts are joined with commas, so two
		// products give "p1,p2" as one String parameter; a null list throws.
		string productsString = string.Join(",", products.ConvertAll<string>(delegate(Evsarix.VirtualStore.Product obj){
			return obj.ToString();
		}).ToArray());
		Log("yellow", MethodInfo.GetCurrentMethod(), productsString, exception);
	}
	
	public void OnProductPackagesQuery (System.Collections.Generic.List<Evsarix.VirtualStore.ProductPackage> productPackages, Evsarix.VirtualStore.VirtualStoreException exception)
	{
		// Same joining as OnProductsQuery, applied to product packages.
		string productPackageString = string.Join(",", productPackages.ConvertAll<string>(delegate(Evsarix.VirtualStore.ProductPackage obj){
			return obj.ToString();
		}).ToArray());
		Log("yellow", MethodInfo.GetCurrentMethod(), productPackageString, exception);
	}
	
	public void OnBannerAdInit(Evsarix.BannerAd.BannerAdEvent bannerAdEvent)
	{ 
		Log("brown", MethodInfo.GetCurrentMethod(), bannerAdEvent);
	}
	
	/// <summary>
	/// Only one banner is kept: the old view is removed before the field is overwritten, because
	/// after reassignment it could no longer be reached to remove it.
	/// </summary>
	public void OnBannerAdLoad(Evsarix.BannerAd.BannerAdEvent bannerAdEvent, Evsarix.BannerAd.BannerAdResponse bannerAdResponse)
	{
		Log("brown", MethodInfo.GetCurrentMethod(), bannerAdEvent, bannerAdResponse);
		//remove previous banner views first
		if (BannerAdView != null)
		{
			BannerAdView.Remove();
		}
		// bannerAdResponse must be non-null and carry a view, since Show is called on it directly
		// at the top centre.
		BannerAdView = bannerAdResponse.BannerAdView;
		BannerAdView.Show(Evsarix.NativeUIView.UIPosition.TOP_CENTER);
	}
	
	public void OnBannerAdDismiss(Evsarix.BannerAd.BannerAdEvent bannerAdEvent)
	{	
		Log("brown", MethodInfo.GetCurrentMethod(), bannerAdEvent);
	}
	
	public void OnBannerAdFail(Evsarix.BannerAd.BannerAdEvent bannerAdEvent, Evsarix.BannerAd.BannerAdException e)
	{	
		Log("brown", MethodInfo.GetCurrentMethod(), bannerAdEvent, e);
	}

	public void OnNewVersionAvailable (Evsarix.AppVersionCheck.NewAppVersion newAppVersion)
	{
		// Logs only the method name; the version object is kept in NewAppVersion without being
		// printed.
		Log("red", MethodInfo.GetCurrentMethod());
		this.NewAppVersion = newAppVersion;
	}

	public void OnPushMessageReceive(Evsarix.PushNotification.PushMessage pushMessage)
	{
		Log("yellow", MethodInfo.GetCurrentMethod(), pushMessage);
	}
	
	public void OnUntypedMessageReceive(Evsarix.Message message)
	{
		Log("green", MethodInfo.GetCurrentMethod(), message);
	}
	
	public void OnTextMessageReceive(Evsarix.TextMessage textMessage)
	{
		Log("olive", MethodInfo.GetCurrentMethod(), textMessage);
	}
	
	public void OnApplePushRegister(string registrationId, Evsarix.PushNotification.ApplePushRegistrationException e)
	{
		Log("white", MethodInfo.GetCurrentMethod(), registrationId, e);
	}
	
	public void OnGooglePushRegister(string registrationId, Evsarix.PushNotification.GooglePushRegistrationException e)
	{
		Log("white", MethodInfo.GetCurrentMethod(),  registrationId, e);
	}
	
	public void OnGooglePushUnregister(string registrationId, Evsarix.PushNotification.GooglePushRegistrationException e)
	{
		Log("white", MethodInfo.GetCurrentMethod(), registrationId, e);
	}
	
	public void OnGooglePushRegistrationFail(Evsarix.PushNotification.PushNotificationException e)
	{
		Log("white", MethodInfo.GetCurrentMethod(), e);
	}

	
	public void OnGooglePlusLogin(Evsarix.GooglePlus.GooglePlusSessionException exception)
	{
		Log("brown", MethodInfo.GetCurrentMethod(), exception);
	}
	
	public void OnGooglePlusLogout(Evsarix.GooglePlus.GooglePlusSessionException exception)
	{
		Log("brown", MethodInfo.GetCurrentMethod(), exception);
	}
	
	/// <summary>
	/// Same remove-then-replace pattern as OnBannerAdLoad, placing the button at the bottom centre;
	/// the log line is written only after the button is shown.
	/// </summary>
	public void OnGooglePlusOneButtonLoad(Evsarix.GooglePlus.PlusOneButton plusOneButton)
	{
		//remove previous view first
		if (PlusOneButton != null)
		{
			PlusOneButton.Remove();
		}
		PlusOneButton = plusOneButton;
		PlusOneButton.Show(Evsarix.NativeUIView.UIPosition.BOTTOM_CENTER);
		Log("brown", MethodInfo.GetCurrentMethod());
	}
	
	public void OnGooglePlusOneButtonClick()
	{
		Log("brown", MethodInfo.GetCurrentMethod());
	}

	public void OnPreviousSessionCrash()
	{
		Log("yellow", MethodInfo.GetCurrentMethod());
	}
	
	public void OnAppStateBackup(string owner, Evsarix.AppState.AppStateBackupException exception) 
	{
		Log("white", MethodInfo.GetCurrentMethod(), owner, exception);
	}
	
	public void OnAppStateRestore(string owner, Evsarix.AppState.AppStateRestoreException exception) 
	{
		Log("white", MethodInfo.GetCurrentMethod(), owner, exception);
	}
		
	/// <summary>
	/// Logs the conflict, then resolves it exactly once: Replace only when ConflictResolution was
	/// set to Replace, Restore in every other case.
	/// </summary>
	public void OnAppStateConflict(string owner, Evsarix.AppState.AppStateConflict appStateConflict) 
	{
		Log("white", MethodInfo.GetCurrentMethod(), owner, appStateConflict);
		if (ConflictResolution == AppStateConflictResolution.Replace)
		{
			appStateConflict.Replace();
		}
		else
		{
			appStateConflict.Restore();
		}
	}
	
	public void OnProductMessageReceive(Evsarix.VirtualStore.ProductMessage productMessage) {
		Log("green", MethodInfo.GetCurrentMethod(), productMessage);
	}
	
	public void OnEvent(string eventName, Hashtable args) 
	{
		Log("green", MethodInfo.GetCurrentMethod(), eventName, args);
	}
	
	public void OnProductPackagePurchase(Evsarix.VirtualStore.ProductPackage productPackage, Evsarix.VirtualStore.VirtualStoreException exception)
	{
		Log("green", MethodInfo.GetCurrentMethod(), productPackage, exception);
	}
	
	/// <summary>
	/// Packages are joined with newlines into one "ProductPackages = ..." string, passed to Log
	/// together with the exception.
	/// </summary>
	public void OnProductPackageRestore(List<Evsarix.VirtualStore.ProductPackage> productPackages, Evsarix.VirtualStore.VirtualStoreException exception)
	{
		// A null argument throws.
		Log("green", MethodInfo.GetCurrentMethod(), string.Format("ProductPackages = {0}",
		string.Join("\n", productPackages.Select(p => p.ToString()).ToArray())), exception);
	}

	public void OnFacebookLogin(Evsarix.Facebook.FacebookSessionException exception) {
		Log("white", MethodInfo.GetCurrentMethod(), exception);
	}
	
	public void OnFacebookLogout(Evsarix.Facebook.FacebookSessionException exception) {
		Log("white", MethodInfo.GetCurrentMethod(), exception);
	}
	
	public void OnFacebookDialogRespond(System.Collections.Hashtable response, System.Collections.Hashtable cargo, Evsarix.Facebook.FacebookDialogException exception) {
		Log("green", MethodInfo.GetCurrentMethod(), response, cargo, exception);
	}
		
	public void OnFacebookApiRespond(System.Collections.Hashtable graphObject, System.Collections.Hashtable cargo, Evsarix.Facebook.FacebookApiException exception) {
		Log("yellow", MethodInfo.GetCurrentMethod(), graphObject, cargo, exception);
	}
	
	public void OnTakeoverFail(Evsarix.Takeover.TakeoverEvent takeoverEvent, Evsarix.Takeover.TakeoverException exception)
	{
		Log("red", MethodInfo.GetCurrentMethod(), takeoverEvent, exception);
	}
	public void OnTakeoverRequestStart(Evsarix.Takeover.TakeoverEvent takeoverEvent)
	{
		Log("red", MethodInfo.GetCurrentMethod(), takeoverEvent);
	}
	
	public void OnTakeoverLoaded(Evsarix.Takeover.TakeoverEvent takeoverEvent)
	{
		Log("red", MethodInfo.GetCurrentMethod(), takeoverEvent);
	}
	
	public void OnTakeoverDismiss(Evsarix.Takeover.TakeoverEvent takeoverEvent)
	{
		Log("red", MethodInfo.GetCurrentMethod(), takeoverEvent);
	}
	
	public void OnTakeoveRequestEnd(Evsarix.Takeover.TakeoverEvent takeoverEvent)
	{
		Log("red", MethodInfo.GetCurrentMethod(), takeoverEvent);
	}
	
	public void OnSinaWeiboLogin(Evsarix.SinaWeibo.SinaWeiboSessionException exception)
	{
		Log("olive", MethodInfo.GetCurrentMethod(), exception);
	}
	
	public void OnSinaWeiboLogout(Evsarix.SinaWeibo.SinaWeiboSessionException exception)
	{	
		Log("olive", MethodInfo.GetCurrentMethod(), exception);
	}
	
	public void OnOptOutChange() {
		Log("white", MethodInfo.GetCurrentMethod());
	}

	/// <summary>
	/// Formats each parameter as "null" or "paramType:&lt;type name&gt; value:&lt;text&gt;", joins
	/// them with newlines and prints them under the method name between star borders in the given
	/// colour. For example, Log("white", m, "abc", null) prints the lines "paramType:String
	/// value:abc" and "null"; with no parameters the list is empty.
	/// </summary>
	private void Log(string color, MethodBase method, params object[] parameters) {
		string[] log = parameters.Select(delegate(object p){
			if (p == null)
			{
				return "null";
			}
			
			string val;
			// Hashtables go through toJson because their own ToString shows only the type name.
			if (p is Hashtable)
			{
				val = (p as Hashtable).toJson();
			}
			else
			{
				val = p.ToString();
			}
			// GetType().Name is the short type name, e.g. "String" or "TinyIdException", without
			// the namespace.
			return string.Format("paramType:{0} value:{1}", p.GetType().Name, val);
		}).ToArray();
		
		string logstr = string.Join("\n", log);
		// method.Name comes from MethodInfo.GetCurrentMethod in the calling handler, so it names
		// that handler, such as "OnEvent".
		Output.print(string.Format("*************\n [MyCallback] \n method:{0} \n parameters:{1} \n*************", method.Name, logstr), color);
	}
}
