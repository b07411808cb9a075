/*
 * Checks the energy scene through what it shows. Each test saves energy values and a stamp through
 * Game.EnergyScene, which starts the scene for one frame while a local time server answers.
 * EngineHost.Run then moves simulated time on. Analytics events are read from the captured
 * console.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class EnergyTests
{
	[Fact]
	public void SceneStartAtFullEnergyShowsFullAndStampsNow()
	{
		// At full energy the stamp, 5000 s old, is expected to be reset to the served time.
		var energy = Game.EnergyScene(3, secondsAgo: 5000);

		Assert.Equal("3", energy.EnergyCountText.text);
		Assert.Equal("Full", energy.TimerText.text);
		Assert.Equal("Full", EnergyIAP.EnergyIAPref.TimerText.text);
		Assert.False(energy.EnergyRewardeVideoIcon.activeSelf);
		Assert.True(energy.EnergyBarHudObj.activeSelf);
		Assert.Equal(Game.NistTime, Game.SavedStamp());
	}

	[Fact]
	public void SceneStartDoesNothingOutsideSceneTenAndHidesHudAfterInfinitePack()
	{
		Game.EnergyScene(3);
		// Build index 9 is expected to leave the count text unset, so it stays null.
		Game.StartEnergyScene(buildIndex: 9);
		Assert.Null(EnergyManager.EnergyManagerRef.EnergyCountText.text);
		Assert.True(EnergyManager.EnergyManagerRef.EnergyBarHudObj.activeSelf);

		Assert.False(Game.EnergyScene(3, infinite: 1).EnergyBarHudObj.activeSelf);
	}

	[Fact]
	public void TimeSpentClosedGivesOneUnitEachHalfHour()
	{
		// 4000 s is two half-hours and 400 s over, so two units are given and the stamp moves 400
		// s back so the spare time counts. That leaves 1800 − 400 = 1400 s (23:20), shown as 23:19
		// after half a second.
		var energy = Game.EnergyScene(0, secondsAgo: 4000);
		Assert.Equal("2", energy.EnergyCountText.text);
		Assert.Equal(Game.NistTime.AddSeconds(-400), Game.SavedStamp());
		EngineHost.Run(0.5f);
		Assert.Equal("23:19", energy.TimerText.text);

		// 48 half-hours pass, but the count stops at 3.
		energy = Game.EnergyScene(0, secondsAgo: 24 * 3600);
		Assert.Equal("3", energy.EnergyCountText.text);
		Assert.Equal("Full", energy.TimerText.text);

		// 3600 s leaves nothing over, so the stamp is now, and the timer reads --:-- until frames
		// run.
		energy = Game.EnergyScene(0, secondsAgo: 3600);
		Assert.Equal("2", energy.EnergyCountText.text);
		Assert.Equal("--:--", energy.TimerText.text);
		EngineHost.Run(0.3f);
		Assert.Equal("29:59", energy.TimerText.text);
		Assert.Equal(Game.NistTime, Game.SavedStamp());
	}

	[Fact]
	public void CountdownEndGivesOneUnitAndRestartsUntilFull()
	{
		// 1799 s is one second short of a unit, so the unit arrives during the 1.2 s run.
		var energy = Game.EnergyScene(1, secondsAgo: 1799);
		EngineHost.Run(1.2f);
		Assert.Equal("2", energy.EnergyCountText.text);
		Assert.Equal("29:59", energy.TimerText.text);

		energy.countdownTime = 0.5f;
		EngineHost.Run(1);
		Assert.Equal("3", energy.EnergyCountText.text);
		Assert.Equal("Full", energy.TimerText.text);
		Assert.Equal(3, SaveManager.SaveManagerRef.EnergyCount);
	}

	[Fact]
	public void DeathPenaltyTakesOneUnitOnceNeverBelowZero()
	{
		var log = Game.CaptureLog();
		var energy = Game.EnergyScene(2, penalty: 1);
		var animator = energy.EnergyReduceOBj.GetComponent<Animator>();
		Assert.Equal("1", energy.EnergyCountText.text);
		Assert.True(energy.EnergyRewardeVideoIcon.activeSelf);
		Assert.False(animator.GetBool("EnergyReduce"));
		EngineHost.Run(0.4f);
		Assert.True(animator.GetBool("EnergyReduce"));
		Assert.DoesNotContain("TIMES_ENERGYCOUNT_ZEROLEVEL", log.ToString());

		// Restarting with the saved values kept must not take another unit.
		Game.StartEnergyScene();
		Assert.Equal("1", EnergyManager.EnergyManagerRef.EnergyCountText.text);

		// At 0 the count stays 0, and the zero-energy event is logged instead.
		energy = Game.EnergyScene(0, penalty: 1);
		Assert.Equal("0", energy.EnergyCountText.text);
		Assert.Equal(0, SaveManager.SaveManagerRef.EnergyCount);
		Assert.Contains("TIMES_ENERGYCOUNT_ZEROLEVEL", log.ToString());
	}

	[Fact]
	public void StorePopupShowsTiredOrStoreAndInfoAtFull()
	{
		// 60 s since the stamp leaves 1740 s (29:00), shown as 28:59 after three frames.
		var energy = Game.EnergyScene(0, secondsAgo: 60);
		var store = EnergyIAP.EnergyIAPref;
		Assert.False(store.Popupobj.activeSelf);
		energy.PlusButtonPressed();
		Assert.True(store.Popupobj.activeSelf);
		Assert.True(GameManager.isEnergyPopupOpen);
		Assert.Equal("Ethan is too tired to go on.", store.TopTextContent.GetComponent<UnityEngine.UI.Text>().text);
		Assert.Same(store.EthanImageExpressions[1], store.EthanImage.sprite);
		Assert.True(store.NextEnergySectionObj.activeSelf);
		EngineHost.Run(0.1f);
		Assert.Equal("28:59", store.TimerText.text);
		store.HidePopup();
		Assert.False(store.Popupobj.activeSelf);
		Assert.False(GameManager.isEnergyPopupOpen);

		Game.EnergyScene(3).PlusButtonPressed();
		store = EnergyIAP.EnergyIAPref;
		Assert.Equal("Energy Store", store.TopTextContent.GetComponent<UnityEngine.UI.Text>().text);
		Assert.Same(store.EthanImageExpressions[0], store.EthanImage.sprite);
		Assert.False(store.NextEnergySectionObj.activeSelf);
		Assert.True(store.InfoSectionObj.activeSelf);
	}

	[Fact]
	public void PacksAreGivenOnlyWhenPaid()
	{
		// BillingStore answers unpaid by default, so neither pack changes anything.
		var energy = Game.EnergyScene(1, secondsAgo: 60);
		EnergyIAP.EnergyIAPref.BuyRefillpack();
		EnergyIAP.EnergyIAPref.BuyInfinitepack();
		Assert.Equal("1", energy.EnergyCountText.text);
		Assert.True(energy.EnergyBarHudObj.activeSelf);

		BillingStore.SetPaidForTest(true);
		try
		{
			EnergyIAP.EnergyIAPref.BuyRefillpack();
			Assert.Equal("3", energy.EnergyCountText.text);
			Assert.Equal("Full", energy.TimerText.text);
			EnergyIAP.EnergyIAPref.BuyInfinitepack();
			Assert.False(energy.EnergyBarHudObj.activeSelf);
			Assert.Equal(1, SaveManager.SaveManagerRef.InfinitePackPurchased);
		}
		finally
		{
			// The paid answer is static and would carry into later tests.
			BillingStore.SetPaidForTest(false);
		}
	}

	[Fact]
	public void RewardedVideoGivesOneUnit()
	{
		var log = Game.CaptureLog();
		var energy = Game.EnergyScene(1, secondsAgo: 60);
		// RewardedVideo reports the video watched at once, so 1 becomes 2 with no frames run.
		EnergyIAP.EnergyIAPref.ShowRewardedAD();
		Assert.Equal("2", energy.EnergyCountText.text);
		Assert.Equal(2, SaveManager.SaveManagerRef.EnergyCount);
		Assert.Contains("IAP_WATCHVIDEO_PRESSED", log.ToString());
	}
}
