/*
 * Reads the device's UTC clock and stores the time as a six-int array and as separate day, hour,
 * minute and second fields. Each RefreshNISTDate or UpdateToCurrentTime call overwrites both. The
 * getters only return the last stored values, which stay at zero until the first refresh.
 */
using UnityEngine;
using System;

using System.Net.Sockets;

public class Onlinetimer : MonoBehaviour {
	
	static string[] servers = new string[]{ 
			
			"time.nist.gov",
			"time-b.nist.gov",
			"time-a.nist.gov",
			"nist1-ny.ustiming.org",
			"nist1-chi.ustiming.org",
			"ntp-nist.ldsbc.edu",
			"nist1-la.ustiming.org"
    };

	[HideInInspector] public string serverResponse; 
	public static Onlinetimer OnlineTimerRef;
	[HideInInspector] public int HourLive;
	[HideInInspector] public int MinLive; 
	[HideInInspector] public int SecLive;
	[HideInInspector] public int DayLive;

	int [] CurrentTimeDateValue = new int[6];




    public void Awake()
    {
		OnlineTimerRef = this;
    }



	public int [] RefreshNISTDate()
	{
		System.DateTime NowTime = System.DateTime.UtcNow;
		CurrentTimeDateValue[0]= NowTime.Year;
		CurrentTimeDateValue[1]= NowTime.Month;
		CurrentTimeDateValue[2]= NowTime.Day; 
		CurrentTimeDateValue[3]= NowTime.Hour ;
		CurrentTimeDateValue[4]= NowTime.Minute ; 
		CurrentTimeDateValue[5]= NowTime.Second ; 
		DayLive = CurrentTimeDateValue[2];
		HourLive = CurrentTimeDateValue[3];
		MinLive = CurrentTimeDateValue[4];
		SecLive = CurrentTimeDateValue[5];
		
		// Each log line reads the clock again, so its values can differ from the ones stored
		// above.
		Debug.Log("System UTC : " + System.DateTime.UtcNow.Hour);
		Debug.Log("System UTC min : " + System.DateTime.UtcNow.Minute);
		Debug.Log("System UTC Second : " + System.DateTime.UtcNow.Second);
		
		
		return CurrentTimeDateValue;
	}
    
	// Use this for initialization
	void Start () {
        
	}

	// Update is called once per frame
	void Update () {
	
	}

    public void UpdateToCurrentTime()
    {
		RefreshNISTDate();
    }

	/// <summary>
	/// Returns the internal array itself, so a later refresh changes what earlier callers hold.
	/// </summary>
	public int[] GetCurrentTimeDateValue() {return CurrentTimeDateValue;}
	
	public int GetCurrenthour() {return HourLive;}
	public int GetMinitue() {return MinLive;}
	public int GetSeconds() {return SecLive;}
}
