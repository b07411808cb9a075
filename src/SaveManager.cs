using UnityEngine;

/// <summary>
/// Saved game values, each kept in PlayerPrefs so it lasts across runs. isServerTimeInitialized
/// lives in memory for one run only.
/// </summary>
public class SaveManager : MonoBehaviour {

	public static SaveManager SaveManagerRef;
	[HideInInspector] public bool isServerTimeInitialized;

	void Awake()
	{
		SaveManagerRef = this;
	}

	// Energy starts full when nothing is saved yet.
	public int EnergyCount { get { return PlayerPrefs.GetInt("EnergyCount",3); } set { PlayerPrefs.SetInt("EnergyCount",value); } }
	public int InfinitePackPurchased { get { return PlayerPrefs.GetInt("InfinitePackPurchased"); } set { PlayerPrefs.SetInt("InfinitePackPurchased",value); } }
	public int isDieEnergyPenality { get { return PlayerPrefs.GetInt("isDieEnergyPenality"); } set { PlayerPrefs.SetInt("isDieEnergyPenality",value); } }
	public int Date_Year { get { return PlayerPrefs.GetInt("Date_Year"); } set { PlayerPrefs.SetInt("Date_Year",value); } }
	public int Date_Month { get { return PlayerPrefs.GetInt("Date_Month"); } set { PlayerPrefs.SetInt("Date_Month",value); } }
	public int Date_Day { get { return PlayerPrefs.GetInt("Date_Day"); } set { PlayerPrefs.SetInt("Date_Day",value); } }
	public int Time_Hour { get { return PlayerPrefs.GetInt("Time_Hour"); } set { PlayerPrefs.SetInt("Time_Hour",value); } }
	public int Time_Minutes { get { return PlayerPrefs.GetInt("Time_Minutes"); } set { PlayerPrefs.SetInt("Time_Minutes",value); } }
	public int Time_Seconds { get { return PlayerPrefs.GetInt("Time_Seconds"); } set { PlayerPrefs.SetInt("Time_Seconds",value); } }

	public string GetLanguage()
	{
		return PlayerPrefs.GetString("Language","English");
	}

	/// <summary>
	/// Width over height rounded to two places, so a 1125x2436 screen gives 0.46.
	/// </summary>
	public double GetAspectRatio()
	{
		return System.Math.Round((double)Screen.width/Screen.height,2);
	}
}
