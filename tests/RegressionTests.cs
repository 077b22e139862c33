/*
 * Several bugs are pinned through the game scene and the SDK scene. The covered cases are taps
 * that overflow the queue, a round-count unlock, the back key, saved names and selection, text
 * requests, push messages, and registration errors. StartRound launches the game itself, so tests
 * that call it need no separate Launch. The SDK test sends raw native JSON and reads the answers
 * recorded by NativeSdk.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The tap queue, the unlocks, the back key and the saved selection and names, and the SDK's text
/// requests, push messages and registration failures, each seen through the game or the SDK.
/// </summary>
public class RegressionTests
{
	/// <summary>
	/// The lookup runs on each access, so it always reaches the current launch's component.
	/// </summary>
	static MainGameSystem System { get { return Play.Get<MainGameSystem>("GameSystem"); } }

	static void StartRound()
	{
		Play.Launch("game");
		Play.Run("click TouchToStart", "wait 1");
	}

	[Fact]
	public void Queue_AFullQueueHandlesEachTapOnce()
	{
		StartRound();
		int step = System.Step;
		// Each of the next five directions becomes a touch at x 100 for direction 1 and x 700
		// otherwise. The array is doubled, so ten touches arrive in one frame, and the step must
		// still advance by only 5.
		Touch[] touches = System.Directions.Take(5).Select(d => new Touch { phase = TouchPhase.Began, position = new Vector2(d == 1 ? 100 : 700, 240) }).ToArray();
		Engine.Frame(touches.Concat(touches).ToArray(), new KeyCode[0]);
		Play.Run("wait 0.2");
		Assert.Equal(step + 5, System.Step);
		// Afterwards every entry of the character's own queue must be back to 0, so no leftover
		// tap is waiting.
		Assert.All(Play.Get<Character>("Player").Directions, d => Assert.Equal(0, d));
	}

	[Fact]
	public void Unlocks_ARoundCountConditionShowsAtOnce()
	{
		Play.Launch("game");
		UnlockChar unlock = Play.Get<UnlockChar>("GameEnd");
		// Unlock13 is marked AF, and RenewUnlock reloads the saved states before the check runs.
		PlayerPrefs.SetString("Unlock13_State", "AF");
		unlock.RenewUnlock();
		PlayerPrefs.SetInt("Round", 6);
		// With Round at 6 and a round score of 0, the round-count condition must show on page 9 at
		// once, without another round.
		unlock.CheckAll(0);
		Assert.Equal("AF", unlock.getLast(9));
	}

	[Fact]
	public void BackKey_EscapeClosingTheDialogResumesTheRound()
	{
		StartRound();
		// The second escape closes the dialog, so the round must resume at full speed and not stay
		// paused at 0.001.
		Play.Run("key escape", "key escape");
		Assert.True(Play.Get<Character>("Player").Play);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Keys_SelectionAndNamesAreSaved()
	{
		Play.Launch("game");
		Assert.Equal("Character 1", PlayerPrefs.GetString("Char0_Name"));
		Assert.Equal("Character 8", PlayerPrefs.GetString("Char7_Name"));
		Play.Run("click Character", "wait 0.5");
		Assert.Equal("UI/CharacterSelect/Name: \"Character 1\"", Host.Screenshot().Single(l => l.StartsWith("UI/CharacterSelect/Name")));
		// Page 0 is forced and its unlock state set to NF. The wait lets the screen refresh, so
		// the Portrait click reports a disabled collider.
		PlayerPrefs.SetInt("CharacterPage", 0);
		PlayerPrefs.SetString("Unlock0_State", "NF");
		Play.Run("wait 0.1");
		Assert.Contains("collider off", Play.Run("click Portrait"));
		// Setting the state back to AF re-enables the Portrait after the next refresh.
		PlayerPrefs.SetString("Unlock0_State", "AF");
		Play.Run("wait 0.1");
		Assert.DoesNotContain("collider off", Play.Run("click Portrait"));
	}

	/// <summary>
	/// PushOnly implements only the push interface, so AddCallback must accept a callback that
	/// covers a single handler.
	/// </summary>
	class PushOnly : Evsarix.PushNotification.IPushMessageCallback
	{
		public Evsarix.PushNotification.PushMessage Received;
		public void OnPushMessageReceive(Evsarix.PushNotification.PushMessage pushMessage) { Received = pushMessage; }
	}

	[Fact]
	public void Sdk_TextRequestsPushMessagesAndRegistrationFailures()
	{
		Play.Launch("sdk");
		// The registration message carries an exception object, which must reach the callback as a
		// GooglePushRegistrationException holding its reason.
		string output = Play.Run("native {\"type\":\"callback\",\"objectGroupId\":\"" + NativeSdk.Groups.Single() + "\",\"handler\":\"Evsarix.PushNotification.PushNotificationUnityMessageHandler\",\"method\":\"onGooglePushRegister\",\"params\":{\"registrationId\":\"r1\",\"exception\":{\"reason\":\"no service\"}}}");
		Assert.Contains("paramType:GooglePushRegistrationException value:Evsarix.PushNotification.GooglePushRegistrationException: no service", output);

		PushOnly push = new PushOnly();
		Evsarix.Evsarix.AddCallback(push);
		// Last() is used because AddCallback registers another native group, and the message must
		// target that newest group.
		Play.Run("native {\"type\":\"callback\",\"objectGroupId\":\"" + NativeSdk.Groups.Last() + "\",\"handler\":\"Evsarix.PushNotification.PushNotificationUnityMessageHandler\",\"method\":\"onPushMessageReceive\",\"params\":{\"pushMessage\":{\"objectId\":\"p1\",\"msgType\":\"text\",\"msgId\":\"m7\",\"attachment\":{}}}}");
		Assert.Equal("m7", push.Received.MessageId);

		Evsarix.TextMessage text = new Evsarix.TextMessage("t1", null, null, null, null, 0, 0, Evsarix.MessageType.Text, null);
		// The answer is set before the call, so GetText returns "hello". The recorded call shows
		// the object id and default text passed through.
		NativeSdk.Answer("evsarix.unity.androidbridge.core.EvsarixBridge$TextMessage", "getText", "hello");
		Assert.Equal("hello", text.GetText("none"));
		Assert.Equal("evsarix.unity.androidbridge.core.EvsarixBridge$TextMessage.getText(t1, none)", NativeSdk.Calls.Last());

		// A product turned into a table and back keeps its id. A null image must stay null and not
		// become an empty URI.
		Evsarix.VirtualStore.Product product = new Evsarix.VirtualStore.Product(new System.Uri("http://shop/gold.png"), "gold", "Gold", "", new Hashtable(), Evsarix.VirtualStore.ProductType.Consumable, "g1");
		Hashtable table = Evsarix.VirtualStore.VirtualStoreUnityMessageHelper.ToTable(product);
		Assert.Equal("gold", Evsarix.VirtualStore.VirtualStoreUnityMessageHelper.ToProduct(table).ProductId);
		product = new Evsarix.VirtualStore.Product(null, "gold", "Gold", "", new Hashtable(), Evsarix.VirtualStore.ProductType.Consumable, "g1");
		Assert.Null(Evsarix.VirtualStore.VirtualStoreUnityMessageHelper.ToProduct(Evsarix.VirtualStore.VirtualStoreUnityMessageHelper.ToTable(product)).Image);
	}
}
