using UnityEngine;
using Xunit;

public class EnergyTests
{
	[Fact]
	public void SceneStartAtFullEnergyShowsFullAndStampsNow()
	{
		var energy = Game.EnergyScene(3, secondsAgo: 5000);

		Assert.Equal("3", energy.EnergyCountText.text);
		Assert.Equal("Full", energy.TimerText.text);
		Assert.Equal("Full", EnergyIAP.EnergyIAPref.TimerText.text);
		Assert.False(energy.EnergyRewardeVideoIcon.activeSelf);
		Assert.True(energy.EnergyBarHudObj.activeSelf);
		Assert.Equal(Game.NistTime, Game.SavedStamp());
	}
}
