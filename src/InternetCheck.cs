/*
 * Checks connectivity by requesting a web page; any error from the request counts as offline,
 * which switches the wifi icon and shows the no-connection panel. The flag starts true, so Update
 * polls only after a failed check, repeating every 10 seconds until one succeeds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InternetCheck : MonoBehaviour {
	public static  InternetCheck InternetCheckRef;
	bool isInternetAvail =true;

	public Image WifiIcon;
	public Sprite WifiOn;
	public Sprite WifiOff;

	public GameObject NoInternetConnectionObj;
	
	void Awake()
	{
		InternetCheckRef = this;
		NoInternetConnectionObj.SetActive(false);
	}
	IEnumerator checkInternetConnection(System.Action<bool> action){
   	WWW www = new WWW("http://google.com");
    yield return www;
    // A non-null error means offline; the response body itself is not inspected.
    if (www.error != null) {
        action (false);
    } else {
        action (true);
    }
	}


	// Use this for initialization
	void Start () {

		CheckShowStatusResult();
	}

	public void CheckShowStatusResult()
	{
		StartCoroutine(checkInternetConnection((isConnected)=>{
    	// handle connection status here
    	
    	if(isConnected) 
    	{
			WifiIcon.sprite = WifiOn;
			NoInternetConnectionObj.SetActive(false);
			isInternetAvail =true;
    	}
    	else
    	{
    		isInternetAvail =false;
			WifiIcon.sprite = WifiOff;
			NoInternetConnectionObj.SetActive(true);
			
			// Restarts the retry wait from zero after each failure.
			TimerValue=0;
    	}
	}));
	}


	public void HideWifiIcon()
	{
		WifiIcon.enabled = false;
	}	
	
	public void ShowWifiIcon()
	{
		WifiIcon.enabled = true;
	}
	float TimerValue;
	float IntervalCheckTimer=10.0f;
	// Update is called once per frame
	void Update () 
	{
		if(!isInternetAvail)
		{
			TimerValue+=Time.deltaTime;
			
			if(TimerValue>=IntervalCheckTimer)
			{
				TimerValue=0;
				CheckShowStatusResult();
			}
			
		}
	}
}
