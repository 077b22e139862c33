using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The SDK wrapper through the library's example scene and its own entry points.
/// </summary>
public class SdkTests
{
	const string Bridge = "evsarix.unity.androidbridge.core.EvsarixBridge";

	static string Callback(string handler, string method, string parameters)
	{
		return "native {\"type\":\"callback\",\"objectGroupId\":\"" + NativeSdk.Groups.First() + "\",\"handler\":\"" + handler + "\",\"method\":\"" + method + "\",\"params\":" + parameters + "}";
	}

	[Fact]
	public void E7_JsonHelpersEncodeAndDecode()
	{
		Hashtable table = "{\"a\":[1,\"b\",true,null],\"c\":{\"d\":2.5}}".hashtableFromJson();
		Assert.Equal(new ArrayList { 1.0, "b", true, null }, table["a"]);
		Assert.Equal(2.5, ((Hashtable)table["c"])["d"]);
		Assert.Equal("{\"c\":{\"d\":2.5}}", new Hashtable { { "c", new Hashtable { { "d", 2.5 } } } }.toJson());
		Assert.Equal(2, "[1,2]".arrayListFromJson().Count);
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
		Assert.Contains("[green] *************", output);
		Assert.Contains("Last Launch timeStamp 5, Total Launches 3, isNewDay True", output);

		Evsarix.Evsarix.RemoveCallback(Scenes.Callback);
		Assert.Empty(NativeSdk.Groups);
		output = Play.Run("native {\"type\":\"callback\",\"objectGroupId\":\"" + group + "\",\"handler\":\"Evsarix.AppUnityMessageHandler\",\"method\":\"onAccessDeny\",\"params\":{}}");
		Assert.Contains("can not handle callback message", output);
		Assert.DoesNotContain("OnAccessDeny", output);
	}

	[Fact]
	public void E3_ApiResponsesAndFailuresReachTheRegisteredHandler()
	{
		Play.Launch("sdk");
		Assert.Contains(Bridge + ".registerApiHanlder(myApi)", NativeSdk.Calls);
		string output = Play.Run("native {\"type\":\"api\",\"apiMethod\":\"myApi\",\"method\":\"handleResponse\",\"apiPayload\":{\"score\":3}}",
			"native {\"type\":\"api\",\"apiMethod\":\"myApi\",\"method\":\"handleFailure\",\"apiPayload\":{},\"exceptions\":[\"down\"]}",
			"native {\"type\":\"api\",\"apiMethod\":\"otherApi\",\"method\":\"handleResponse\",\"apiPayload\":{}}");
		Assert.Equal("[green] [HandleResponse] apiPayload = {\"score\":3}\n[green] [HandlerFailure]\n", output.Replace("\r", ""));

		Evsarix.Evsarix.ExecuteApi("myApi", new Hashtable { { "level", 2 } });
		Assert.Equal(Bridge + ".executeApi(myApi, {\"level\":2})", NativeSdk.Calls.Last());
	}

	[Fact]
	public void E5_ReadsParseTheNativeAnswerAndRaiseItsFlaggedException()
	{
		Play.Launch("sdk");
		NativeSdk.Answer(Bridge, "getOptOut", "{\"adTracking\":true,\"locationTracking\":false}");
		Evsarix.OptOut optOut = Evsarix.Evsarix.GetOptOut();
		Assert.True(optOut.AdTracking);
		Assert.False(optOut.UsageTracking);

		const string appState = "evsarix.unity.androidbridge.appstate.AppStateBridge";
		NativeSdk.Answer(appState, "get", "{\"type\":\"String\",\"value\":\"level 3\"}");
		Assert.Equal("level 3", Evsarix.AppState.AppState.Get("", "save"));
		Assert.Equal(appState + ".get(, save)", NativeSdk.Calls.Last());
		NativeSdk.Answer(appState, "get", "{\"shouldThrowException\":true,\"type\":\"AppStateException\",\"value\":\"no state\"}");
		Assert.Equal("no state", Assert.Throws<Evsarix.AppState.AppStateException>(() => Evsarix.AppState.AppState.Get("", "save")).Message);
	}
}
