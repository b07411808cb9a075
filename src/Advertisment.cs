using UnityEngine;
using UnityEngine.Advertisements;

public class Advertisment : MonoBehaviour {

	public static Advertisment AdvertismentManagerRef;

	void Awake()
	{
		AdvertismentManagerRef = this;
	}

	/// <summary>
	/// A video watched to the end gives one energy unit.
	/// </summary>
	public void ShowRewardedAds()
	{
		RewardedVideo.Show((isWatchedToEnd)=>{
			if(isWatchedToEnd)
			{
				EnergyManager.EnergyManagerRef.IncrementEnergyCount();
			}
		});
	}
}
