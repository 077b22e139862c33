/*
 * Drives the game scene through the Play harness. The store tests check that clicking RemoveAd
 * reaches the store bridge and sets the RemoveAd pref only once NativeSdk reports payment. The
 * timer tests count frames until the timer stops, and check that the round was recorded and
 * Results shown.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The round timer and the remove-ads store path, in the game scene.
/// </summary>
public class StoreAndTimerTests
{
	[Fact]
	public void G10_UnpaidPurchaseLeavesRemoveAdUnset()
	{
		Play.Launch("game");
		string output = Play.Run("click RemoveAd");
		Assert.Contains("VirtualStoreBridge.purchaseWithPackageId(removead)", output);
		Assert.Contains("VirtualStoreBridge.restore()", output);
		Assert.False(PlayerPrefs.HasKey("RemoveAd"));
		Assert.DoesNotContain("NullReferenceException", output);
	}

	[Fact]
	public void G10_PaidPurchaseStoresRemoveAd()
	{
		Play.Launch("game");
		// Paid is set before the click, so the purchase path sees it.
		NativeSdk.Paid = true;
		string output = Play.Run("click RemoveAd");
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAd"));
		Assert.DoesNotContain("NullReferenceException", output);
	}

	/// <summary>
	/// Frames from the timer's start until it ends the round.
	/// </summary>
	static int FramesToRunOut(System.Action<Timmer> before)
	{
		Play.Launch("game");
		Timmer timer = Play.Get<Timmer>("Timer");
		before(timer);
		timer.Play = true;
		int frames = 0;
		while(timer.Play)
		{
			// Each step waits about 1/60 second, so the 595 to 605 frame range means roughly ten
			// seconds.
			Play.Run("wait 0.0167");
			frames++;
		}
		Assert.Equal(1, PlayerPrefs.GetInt("Round"));
		Assert.True(GameObject.Find("Results").activeSelf);
		return frames;
	}

	[Fact]
	public void Timer_EndsTheRoundWhenTimeRunsOut_AddTimeAndLevelupChangeHowLong()
	{
		int plain = FramesToRunOut(t => {});
		Assert.InRange(plain, 595, 605);
		Assert.True(FramesToRunOut(t => t.Levelup()) < plain);
		// After TimeLeft is set to 5, AddTime must still outlast half the plain run plus 10
		// frames.
		Assert.True(FramesToRunOut(t => { t.TimeLeft = 5; t.AddTime(); }) > plain / 2 + 10);
	}
}
