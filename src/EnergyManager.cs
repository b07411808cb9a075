/*
 * Keeps the player's energy, capped at three, and regains one every 30 minutes, including time
 * spent with the game closed. On scene build index 10 it reads the saved count and applies any
 * pending death penalty. If the count is below three, it compares the saved reference time with
 * the time from BackgroundTimerManager, grants whole half-hours and resumes a partial countdown.
 * Update runs that countdown and adds one energy each time it finishes. Counts and the reference
 * time are written back to SaveManager, and timer text is mirrored into the EnergyIAP popup when
 * one exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class EnergyManager : MonoBehaviour {
	/// <summary>
	/// GlobalTime holds the latest clock reading, CurrentTime a copy used for the offline
	/// difference, and OldTime the reference point that is also stored in SaveManager.
	/// </summary>
	int [] GlobalTime = new int[6];
	int [] CurrentTime = new int[6];
	int [] OldTime = new int[6];

	public GameObject EnergyBarHudObj;
	public Text TimerText;
	public Text EnergyCountText;
	int EnergyCount=5;
	public GameObject EnergyRewardeVideoIcon;
	public GameObject EnergyReduceOBj;
	Animator EnergyReduceAnimator;
	TimeSpan TimeDifference;

	public static EnergyManager EnergyManagerRef;
	/// <summary>
	/// Seconds left until the next energy; zero or less means no countdown is running.
	/// </summary>
	public float countdownTime;
	/// <summary>
	/// Set while counting, so the frame after the countdown passes zero is the only one that grants
	/// energy.
	/// </summary>
	bool isCountDownRunning;

	void Awake()
	{
		EnergyManagerRef = this;
	}
	
	// Use this for initialization
	void Start () {
		StartIntializePart();
	}
	
	void StartIntializePart()
	{
		if(SceneManager.GetActiveScene().buildIndex==10)
		{
			HideEnergyBarHUD();
	
			EnergyCount = SaveManager.SaveManagerRef.EnergyCount;

				Array.Copy(BackgroundTimerManager.BackgroundRef.GetNewTime(),GlobalTime,GlobalTime.Length);
			
			// A full bar stores the current time as the reference, so a later drop measures from
			// now. If the penalty below takes the count to 2, SetTimerStatus finds no elapsed time
			// and starts a fresh 30-minute countdown.
			if(EnergyCount>=3)
			{
				countdownTime=0;
				UpdateCurrentTime();
				SaveOldTimeWithCurrentTime();	
				EnergyRewardeVideoIcon.SetActive(false);
			
			}

			
			PlayerDieReduceEnergyCheck();			
	
			if(EnergyCount<3)
			{
				SetTimerText("--:--");
				SetTimerStatus();
			}
			else
			{
				SetTimerText("Full");
			}
			
			if(SceneManager.GetActiveScene().buildIndex==10 && SaveManager.SaveManagerRef.InfinitePackPurchased==0)
			{
				EnergyBarHudObj.SetActive(true);
			}
	
		}
	}

	// Update is called once per frame
	void Update () {

		if(countdownTime>0)
		{
			countdownTime -= Time.deltaTime;
			
			int minutes = Mathf.FloorToInt(countdownTime / 60);
			// With 1180 s left this gives 19 and 40, shown as 19:40.
			int seconds = Mathf.FloorToInt(countdownTime - minutes * 60);
			string timerValue = string.Format("{0:00}:{1:00}", minutes, seconds);
			SetTimerText(timerValue);
			
			if(countdownTime<0)
			{
				SetTimerText("00:00");
			}
			
			isCountDownRunning = true;
		}
		else if (isCountDownRunning)
		{
			// Runs once after the countdown ends: one energy is added, and another full 30-minute
			// interval starts only while the count stays below three.
			isCountDownRunning = false;
			countdownTime =0.0f;
			IncrementEnergyCount(1);
			
			if(EnergyCount>=3)
			{
				SetTimerText("Full");
			}
			else
			{
				SetTimerText("--:--");
				SetupTimer(0);
			}
			
			
		}
		
	}
	
	void UpdateEnergyUI()
	{
		EnergyCountText.text = EnergyCount.ToString();
	}

	void SetTimerText(string TextValue_)
	{
		TimerText.text = TextValue_;
		
		if(EnergyIAP.EnergyIAPref!=null)
		{	
			EnergyIAP.EnergyIAPref.SetTimerText(TextValue_);
		}
		
	}

	public void PlayerDieReduceEnergyCheck()
	{
		// The penalty flag is cleared as it is applied, so each set flag costs exactly one energy,
		// and the count never goes below zero.
		if(SaveManager.SaveManagerRef.isDieEnergyPenality==1)
		{
			SaveManager.SaveManagerRef.isDieEnergyPenality=0;
			EnergyCount--;

			StartCoroutine(WaitForReduceEnergyShow(0.3f));
			Debug.Log("EnergyReduce Anim Trigger");
			

		if(EnergyCount<=0) 
		{
			EnergyCount=0;

			if(GameAnalyticsScript.FlurryAgent !=null)
			{
				GameAnalyticsScript.FlurryAgent.service.LogEvent("TIMES_ENERGYCOUNT_ZEROLEVEL");
			}

		}
			SaveManager.SaveManagerRef.EnergyCount = EnergyCount;
			EnergyRewardeVideoIcon.SetActive(true);
		}
		
		UpdateEnergyUI();
		
		
		
	}

	public void IncrementEnergyCount(int Value_=1)
	{
		// Any amount is clamped to three, so the 3 passed by SetTimerStatus simply fills the bar.
		EnergyCount+=Value_;

		if(EnergyCount>=3)
		{
			EnergyCount=3;
			EnergyRewardeVideoIcon.SetActive(false);
		}
		SaveManager.SaveManagerRef.EnergyCount = EnergyCount;
		UpdateEnergyUI();
	}
	
	// Refresh ServerTime to CurrentTime
	void UpdateCurrentTime()
	{
		Array.Copy(GlobalTime,CurrentTime,GlobalTime.Length);
	}
	
	void SaveOldTimeWithCurrentTime()
	{
		Array.Copy(CurrentTime,OldTime,CurrentTime.Length);
		
		SaveManager.SaveManagerRef.Date_Year= OldTime[0];
		SaveManager.SaveManagerRef.Date_Month= OldTime[1];
		SaveManager.SaveManagerRef.Date_Day= OldTime[2]; 
		SaveManager.SaveManagerRef.Time_Hour= OldTime[3] ;
		SaveManager.SaveManagerRef.Time_Minutes= OldTime[4] ; 
		SaveManager.SaveManagerRef.Time_Seconds= OldTime[5] ;
	}
	
	public void UpdateSavedOldTime()
	{
		OldTime[0]=SaveManager.SaveManagerRef.Date_Year;
		OldTime[1]= SaveManager.SaveManagerRef.Date_Month;
		OldTime[2]=SaveManager.SaveManagerRef.Date_Day; 
		OldTime[3]= SaveManager.SaveManagerRef.Time_Hour ;
		OldTime[4]= SaveManager.SaveManagerRef.Time_Minutes ; 
		OldTime[5]= SaveManager.SaveManagerRef.Time_Seconds;
	}
	
	public void UpdateTimeDifference()
	{
		UpdateSavedOldTime();
		UpdateCurrentTime();
		
		Debug.Log("OldTime Minutes :"+OldTime[4]);
		Debug.Log("OldTime Seconds :"+OldTime[5]);

		DateTime TimeWhenGameClosed = new DateTime(OldTime[0], OldTime[1], OldTime[2], 
					OldTime[3], OldTime[4], OldTime[5]);

		Debug.Log("CurrentTime Minutes :"+CurrentTime[4]);
		Debug.Log("CurrentTime Seconds :"+CurrentTime[5]);

		DateTime TimeWhenGameOpen = new DateTime(CurrentTime[0], CurrentTime[1], CurrentTime[2], 
					CurrentTime[3], CurrentTime[4], CurrentTime[5]);
					
		TimeDifference = TimeWhenGameOpen - TimeWhenGameClosed;

		Debug.Log("minutes"+TimeDifference.Minutes);
		Debug.Log("minutes"+TimeDifference.Seconds);
	}
	
	void SetTimerStatus()
	{
		UpdateTimeDifference();
		
		if(EnergyCount < 3)
		{
			// if container from previous date then void previous time and give max health
			if(TimeDifference.Days>0)
			{
				IncrementEnergyCount(3);
				SetTimerText("Full");
			}
			else // if current date container then clac difference bw prev sign off and open(seconds)
			{
				// Example: 1 h 10 min 20 s away gives 4220 s, so 2 energy are granted and the
				// remaining 620 s count toward the next interval.
				int ConvertAllinSeconds = TimeDifference.Hours*60*60+TimeDifference.Minutes*60+TimeDifference.Seconds;
				Debug.Log("ConvertAllinSeconds : "+ConvertAllinSeconds);
				
				int TotalEnergyToGive = ConvertAllinSeconds/(30*60);//0.5 hours
				
				Debug.Log("TotalEnergyToGive : "+TotalEnergyToGive);
				
				
				IncrementEnergyCount(TotalEnergyToGive);
				
				int TotalAdditionalSeconds = ConvertAllinSeconds % (30*60);
				Debug.Log("TotalAdditionalSeconds : "+TotalAdditionalSeconds);
				
				if(EnergyCount<3)
				{
					if(TotalAdditionalSeconds>0)
					{
						SetupTimer(TotalAdditionalSeconds);
					}
					else
					{
						StartCoroutine(WaitForTimerSetup(0.1f));
					}
					
				}
				else
				{
					SetTimerText("Full");
				}
				
			}
		}
	}
	
	IEnumerator WaitForTimerSetup(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		SetupTimer(0);
	}
	
	void SetupTimer(int ExtraSeconds_=0)
	{
			Array.Copy(BackgroundTimerManager.BackgroundRef.GetNewTime(),GlobalTime,GlobalTime.Length);
		
		// For 620 extra seconds: PlusMin is 10, PlusSec is 20, and the countdown becomes 1800 -
		// 620 = 1180.
		int PlusMin = ExtraSeconds_/60;
		int PlusSec = ExtraSeconds_%60;
		
		countdownTime = (30*60);

		if(ExtraSeconds_>0)
		{
			
			DateTime OnlineTime = 
				new DateTime(GlobalTime[0],GlobalTime[1],GlobalTime[2],
					GlobalTime[3],GlobalTime[4],GlobalTime[5]);
					
			
			
			// Moves the reference back by the seconds already served, so a later offline check
			// counts from the start of this partial interval.
			DateTime NewTime = OnlineTime.Add(new TimeSpan(0,-PlusMin,-PlusSec));
			
			GlobalTime[0]= NewTime.Year;
			GlobalTime[1]= NewTime.Month;
			GlobalTime[2]= NewTime.Day; 
			GlobalTime[3]= NewTime.Hour ;
			GlobalTime[4]= NewTime.Minute ; 
			GlobalTime[5]= NewTime.Second ; 
			
			
			
			countdownTime -= ExtraSeconds_;
		}
		
		
		// Saves the reading, shifted or not, as the new reference in SaveManager.
		UpdateCurrentTime();
		SaveOldTimeWithCurrentTime();
		
		Debug.Log("After Update GLobal Time");
		for(int i=0;i<=5;i++)
		{
			Debug.Log(GlobalTime[i]);
		}
	}
	
	/// <summary>
	/// Re-runs the whole start-up sequence, which only acts on scene build index 10.
	/// </summary>
	public void RefillCompleteBar()
	{
		StartIntializePart();
	}
	
	public void PlusButtonPressed()
	{
		Debug.Log("Plus Button Pressed");
		if(EnergyIAP.EnergyIAPref!=null)
		{
			EnergyIAP.EnergyIAPref.ShowPopup();
		}
	}
	
	public void HideEnergyBarHUD()
	{
		EnergyBarHudObj.SetActive(false);
	}

	IEnumerator WaitForReduceEnergyShow(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		EnergyReduceAnimator = EnergyReduceOBj.GetComponent<Animator>();
	EnergyReduceAnimator.SetTrigger("EnergyReduce");

	}
	
}
