/*
 * The Evsarix SDK wrapper is checked against the recorded native side, NativeSdk, using the "sdk"
 * scene. Native-to-game messages are sent as "native" JSON commands through Play.Run.
 * Game-to-native calls are checked as strings in NativeSdk.Calls, and answers are set in advance
 * with NativeSdk.Answer. Callback addresses the first registered group id, so it must run after a
 * launch that registered one. E7 needs no scene, since it only exercises the JSON extension
 * methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

/// <summary>
/// The SDK wrapper through the library's example scene and its own entry points.
/// </summary>
public class SdkTests
{
	const string Bridge = "evsarix.unity.androidbridge.core.EvsarixBridge";

	/// <summary>
	/// This builds a callback message for the given handler class and method, with the parameters
	/// JSON inserted unquoted as the params object.
	/// </summary>
	static string Callback(string handler, string method, string parameters)
	{
		return "native {\"type\":\"callback\",\"objectGroupId\":\"" + NativeSdk.Groups.First() + "\",\"handler\":\"" + handler + "\",\"method\":\"" + method + "\",\"params\":" + parameters + "}";
	}

	[Fact]
	public void E7_JsonHelpersEncodeAndDecode()
	{
		// Numbers always decode as doubles, so 1 comes back as 1.0. JSON null becomes a null
		// entry.
		Hashtable table = "{\"a\":[1,\"b\",true,null],\"c\":{\"d\":2.5}}".hashtableFromJson();
		Assert.Equal(new ArrayList { 1.0, "b", true, null }, table["a"]);
		Assert.Equal(2.5, ((Hashtable)table["c"])["d"]);
		Assert.Equal("{\"c\":{\"d\":2.5}}", new Hashtable { { "c", new Hashtable { { "d", 2.5 } } } }.toJson());
		Assert.Equal(2, "[1,2]".arrayListFromJson().Count);
		// Decoding an object as an array, or text that is not JSON, gives null rather than
		// throwing.
		Assert.Null("{\"a\":1}".arrayListFromJson());
		Assert.Null("not json".hashtableFromJson());
	}

	[Fact]
	public void E1_RegisterKeepsTheNativeGroupIdAndRoutesItsMessages()
	{
		Play.Launch("sdk");
		string group = NativeSdk.Groups.Single();
		Assert.Contains(NativeSdk.Calls, c => c.Contains("EvsarixCallbackCenterBridge.addCallback") && c.Contains("AppLaunchCallbackProxy") && c.Contains("Evsarix.AppUnityMessageHandler"));
		string output = Play.Run(Callback("Evsarix.AppUnityMessageHandler", "onAppLaunch", "{\"lastLaunchTs\":5,\"totalLaunches\":3,\"isNewDay\":true}"));
		// The registered callback prints a green banner and the launch details it received.
		Assert.Contains("[green] *************", output);
		Assert.Contains("Last Launch timeStamp 5, Total Launches 3, isNewDay True", output);

		string deny = "native {\"type\":\"callback\",\"objectGroupId\":\"" + group + "\",\"handler\":\"Evsarix.AppUnityMessageHandler\",\"method\":\"onAccessDeny\",\"params\":{}}";
		// Removing only the "launch" handler keeps the group registered, so access-deny messages
		// are still delivered.
		Evsarix.Evsarix.RemoveCallback(Scenes.Callback, "launch");
		Assert.Contains("OnAccessDeny", Play.Run(deny));
		// Removing the whole callback drops its native group. The same message then finds no
		// handler, and only the "can not handle" line is printed.
		Evsarix.Evsarix.RemoveCallback(Scenes.Callback);
		Assert.Empty(NativeSdk.Groups);
		output = Play.Run(deny);
		Assert.Contains("can not handle callback message", output);
		Assert.DoesNotContain("OnAccessDeny", output);
	}

	[Fact]
	public void E3_ApiResponsesAndFailuresReachTheRegisteredHandler()
	{
		Play.Launch("sdk");
		Assert.Contains(Bridge + ".registerApiHanlder(myApi)", NativeSdk.Calls);
		// Response and failure messages for myApi reach its handler. The otherApi message has no
		// registered handler and adds nothing, which the exact match below checks.
		string output = Play.Run("native {\"type\":\"api\",\"apiMethod\":\"myApi\",\"method\":\"handleResponse\",\"apiPayload\":{\"score\":3}}",
			"native {\"type\":\"api\",\"apiMethod\":\"myApi\",\"method\":\"handleFailure\",\"apiPayload\":{},\"exceptions\":[\"down\"]}",
			"native {\"type\":\"api\",\"apiMethod\":\"otherApi\",\"method\":\"handleResponse\",\"apiPayload\":{}}");
		Assert.Equal("[green] [HandleResponse] apiPayload = {\"score\":3}\n[green] [HandlerFailure]\n", output.Replace("\r", ""));

		// The Hashtable argument is passed on to the bridge as JSON text.
		Evsarix.Evsarix.ExecuteApi("myApi", new Hashtable { { "level", 2 } });
		Assert.Equal(Bridge + ".executeApi(myApi, {\"level\":2})", NativeSdk.Calls.Last());
	}

	[Fact]
	public void E5_ReadsParseTheNativeAnswerAndRaiseItsFlaggedException()
	{
		Play.Launch("sdk");
		// The answer has no usage-tracking key, so UsageTracking reads as false.
		NativeSdk.Answer(Bridge, "getOptOut", "{\"adTracking\":true,\"locationTracking\":false}");
		Evsarix.OptOut optOut = Evsarix.Evsarix.GetOptOut();
		Assert.True(optOut.AdTracking);
		Assert.False(optOut.UsageTracking);

		const string appState = "evsarix.unity.androidbridge.appstate.AppStateBridge";
		NativeSdk.Answer(appState, "get", "{\"type\":\"String\",\"value\":\"level 3\"}");
		Assert.Equal("level 3", Evsarix.AppState.AppState.Get("", "save"));
		Assert.Equal(appState + ".get(, save)", NativeSdk.Calls.Last());
		// With shouldThrowException set, the answer's type and value become a thrown
		// AppStateException carrying "no state".
		NativeSdk.Answer(appState, "get", "{\"shouldThrowException\":true,\"type\":\"AppStateException\",\"value\":\"no state\"}");
		Assert.Equal("no state", Assert.Throws<Evsarix.AppState.AppStateException>(() => Evsarix.AppState.AppState.Get("", "save")).Message);
	}

	[Theory]
	[InlineData("Evsarix.AppUnityMessageHandler", "onOptOutChange", "{}", "method:OnOptOutChange")]
	[InlineData("Evsarix.MessageUnityMessageHandler", "onTextMessageReceive", "{\"message\":{\"objectId\":\"t1\",\"source\":\"news\",\"msgType\":\"text\",\"attachment\":{\"url\":\"u\"}}}", "[TextMessage] [base][Message: Source=news")]
	[InlineData("Evsarix.AppState.AppStateUnityMessageHandler", "onAppStateConflict", "{\"owner\":\"me\",\"appStateConflict\":{\"objectId\":\"c1\",\"deviceName\":\"tablet\",\"hasData\":true,\"lastModified\":0}}", "AppStateBridge$AppStateConflict.restore(c1)")]
	[InlineData("Evsarix.BannerAd.BannerAdUnityMessageHandler", "onBannerAdLoad", "{\"bannerAdEvent\":{\"event\":\"banner\",\"bannerSize\":\"Size320x50\"},\"bannerAdResponse\":{\"bannerAdView\":{\"objectId\":\"b1\"}}}", "EvsarixBridge$NativeUIView.show(b1, TOP_CENTER)")]
	[InlineData("Evsarix.Takeover.TakeoverUnityMessageHandler", "onTakeoverFail", "{\"takeoverEvent\":{\"event\":\"moreapps\",\"isFirst\":true},\"exception\":{\"reason\":\"none\"}}", "paramType:TakeoverException value:Evsarix.Takeover.TakeoverException: none")]
	[InlineData("Evsarix.AppEvent.AppEventUnityMessageHandler", "onEvent", "{\"eventName\":\"level\",\"args\":{\"n\":2}}", "paramType:Hashtable value:{\"n\":2}")]
	[InlineData("Evsarix.SinaWeibo.SinaWeiboUnityMessageHandler", "onSinaWeiboLogin", "{\"exception\":{\"name\":\"SinaWeiboSessionCancelledException\",\"reason\":\"back\"}}", "paramType:SinaWeiboSessionCancelledException")]
	[InlineData("Evsarix.TinyId.TinyIdUnityMessageHandler", "onTinyIdCreate", "{\"tinyId\":\"T1\"}", "method:OnTinyIdCreate \n parameters:paramType:String value:T1\nnull")]
	[InlineData("Evsarix.CrashReport.CrashReportUnityMessageHandler", "onPreviousSessionCrash", "{}", "[yellow] *************\n [MyCallback] \n method:OnPreviousSessionCrash")]
	[InlineData("Evsarix.AppVersionCheck.AppVersionCheckUnityMessageHandler", "onNewVersion", "{\"newAppVersion\":{\"objectId\":\"v1\",\"isCriticalUpdate\":true}}", "[red] *************\n [MyCallback] \n method:OnNewVersionAvailable")]
	[InlineData("Evsarix.Membership.MembershipUnityMessageHandler", "onMemberFind", "{\"member\":{\"objectId\":\"m1\"},\"identities\":[{\"provider\":\"facebook\",\"id\":\"5\"}]}", "Identities:[Identity: Provider=facebook, Id=5]")]
	[InlineData("Evsarix.Facebook.FacebookUnityMessageHandler", "onFacebookApiRespond", "{\"graphObject\":{\"id\":\"1\"},\"exception\":{\"name\":\"FacebookApiException\",\"reason\":\"denied\"}}", "paramType:FacebookApiException value:Evsarix.Facebook.FacebookApiException: denied")]
	[InlineData("Evsarix.GooglePlus.GooglePlusUnityMessageHandler", "onGooglePlusOneButtonLoad", "{\"plusOneButton\":{\"objectId\":\"p1\"}}", "EvsarixBridge$NativeUIView.show(p1, BOTTOM_CENTER)")]
	[InlineData("Evsarix.PushNotification.PushNotificationUnityMessageHandler", "onApplePushRegister", "{\"registrationId\":\"r1\",\"exception\":{}}", "method:OnApplePushRegister \n parameters:paramType:String value:r1\nnull")]
	[InlineData("Evsarix.VirtualStore.VirtualStoreUnityMessageHandler", "onProductPackagePurchase", "{\"productPackage\":{\"objectId\":\"g\",\"packageId\":\"gold\",\"productPackageBundles\":[]}}", "PackageId=gold")]
	public void E2_EachHandlerClassBringsItsMessageToMyCallback(string handler, string method, string parameters, string expected)
	{
		// Each case launches afresh and sends one message to its handler class. The output is
		// checked for the dispatch line and for the callback's printed form of the decoded
		// parameters.
		Play.Launch("sdk");
		string output = Play.Run(Callback(handler, method, parameters));
		Assert.Contains("pass to message handler", output);
		Assert.Contains(expected, output.Replace("\r", ""));
	}

	[Fact]
	public void E4_CommandsReachTheirBridgeMethodWithTheBuiltArguments()
	{
		Play.Launch("sdk");
		var commands = new List<Tuple<Action, string>> {
			Tuple.Create<Action, string>(() => Evsarix.VirtualStore.VirtualStore.QueryProducts("a", "b"), "virtualstore.VirtualStoreBridge.queryProducts([\"a\",\"b\"])"),
			Tuple.Create<Action, string>(() => Evsarix.Membership.Membership.Find("m1", null), "membership.MembershipBridge.findWithId(m1, {})"),
			Tuple.Create<Action, string>(() => Evsarix.Facebook.Facebook.LoginForRead(new List<string> { "email" }), "facebook.FacebookBridge.loginForRead([\"email\"])"),
			Tuple.Create<Action, string>(() => Evsarix.Facebook.Facebook.ExecuteApi("me", new Hashtable(), null, Evsarix.Facebook.HttpMethod.GET, null), "facebook.FacebookBridge.executeApi(me, {}, [], GET, {})"),
			Tuple.Create<Action, string>(() => Evsarix.GooglePlus.GooglePlus.Logout(true), "googleplus.GooglePlusBridge.logout(True)"),
			Tuple.Create<Action, string>(() => Evsarix.SinaWeibo.SinaWeibo.Login(), "sinaweibo.SinaWeiboBridge.login()"),
			Tuple.Create<Action, string>(() => Evsarix.TinyId.TinyId.Find("t9"), "tinyid.TinyIdBridge.find(t9)"),
			Tuple.Create<Action, string>(() => Evsarix.BannerAd.BannerAds.LoadBannerAd("top", null), "bannerad.BannerAdsBridge.loadBannerAd(top, {})"),
			Tuple.Create<Action, string>(() => Evsarix.Takeover.Takeovers.LoadTakeover("n", "f", null), "takeover.TakeoversBridge.loadTakeover(n, f, {})"),
			Tuple.Create<Action, string>(() => Evsarix.AppEvent.AppEvents.Report("won", new Hashtable { { "k", 1 } }), "appevent.AppEventsBridge.report(won, {\"k\":1})"),
			Tuple.Create<Action, string>(() => Evsarix.AppState.AppState.Set("", "k", "v"), "appstate.AppStateBridge.set(, k, v)"),
			Tuple.Create<Action, string>(() => new Evsarix.OptOut(false, false, false).SetLocationTracking(true), "core.EvsarixBridge.setOptOutLocationTracking(True)"),
			Tuple.Create<Action, string>(() => new Evsarix.NativeUIView("v").Show(3, 4), "core.EvsarixBridge$NativeUIView.show(v, 3, 4)"),
			Tuple.Create<Action, string>(() => new Evsarix.NativeUIView("v").Hide(), "core.EvsarixBridge$NativeUIView.hide(v)"),
			Tuple.Create<Action, string>(() => new Evsarix.NativeUIView("v").Remove(), "core.EvsarixBridge$NativeUIView.remove(v)"),
			Tuple.Create<Action, string>(() => new Evsarix.AppState.AppStateConflict("c", null, null, DateTime.MinValue, null).Replace(), "appstate.AppStateBridge$AppStateConflict.replace(c)"),
			Tuple.Create<Action, string>(() => new Evsarix.AppVersionCheck.NewAppVersion("n", true).GoToAppStore(), "appversioncheck.AppVersionCheckBridge$NewAppVersion.gotoAppStore(n)"),
		};
		// Capture keeps each command's printed output out of the test log. Only the last recorded
		// native call is compared with the expected bridge method and arguments.
		foreach(var command in commands)
		{
			Play.Capture(command.Item1);
			Assert.Equal("evsarix.unity.androidbridge." + command.Item2, NativeSdk.Calls.Last());
		}
		// Setting ad tracking to the value the OptOut already holds adds no native call.
		int calls = NativeSdk.Calls.Count;
		new Evsarix.OptOut(true, false, false).SetAdTracking(true);
		Assert.Equal(calls, NativeSdk.Calls.Count);
	}

	/// <summary>
	/// NoInlining keeps the object local to this method, so nothing in the test holds it once the
	/// method returns and the collector can reclaim it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static void DropBridgedObject()
	{
		new Evsarix.NativeUIView("dropped");
	}

	[Fact]
	public void E6_ACollectedBridgedObjectIsReleasedAtTheNextUpdate()
	{
		Play.Launch("sdk");
		DropBridgedObject();
		GC.Collect();
		GC.WaitForPendingFinalizers();
		// Finalising the object must not release it at once. The release call is only made during
		// the next update, which the short wait provides.
		Assert.DoesNotContain(NativeSdk.Calls, c => c.EndsWith("releaseObject(dropped)"));
		Play.Run("wait 0.02");
		Assert.Contains("evsarix.unity.androidbridge.core.ObjectManager.getInstance.releaseObject(dropped)", NativeSdk.Calls);

		int runs = 0;
		// A callback queued from inside another main-thread callback must also run. 1 + 10 = 11
		// shows both ran within the wait.
		EvsarixGameObject.CurrentInstance.RunOnMainThread(() => { runs++; EvsarixGameObject.CurrentInstance.RunOnMainThread(() => runs += 10); });
		Play.Run("wait 0.05");
		Assert.Equal(11, runs);
	}
}
