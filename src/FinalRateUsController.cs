/*
 * Runs a closing screen. Every text starts invisible and fades in after DelayToText; after
 * DelayToRateUs, the quit button slides right and the rate-us button slides up. Both delays are
 * coroutines started in Start that only set the flags Update reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FinalRateUsController : MonoBehaviour {

	public Text[] UITextObjects;
		
	public GameObject QuitButton;
	public GameObject RateUsButton;

	bool isAppearText;
	bool isRateUs;
		
	public float DelayToText = 3.0f;
	public float DelayToRateUs = 3.0f;

	Color32 TempColor;

	// Use this for initialization
	void Start () {


		StartCoroutine(Delay(DelayToText));
        StartCoroutine(RateUsDelay(DelayToRateUs));

		foreach(var TextObject in UITextObjects)
		{
			TempColor = TextObject.color;
			TempColor.a=0;
			TextObject.color = TempColor;
		}

	}
	
	void Update () {
		
		if (isAppearText)
		{
			foreach(var TextObject in UITextObjects)
			{
				TempColor = TextObject.color;
				// One alpha step per frame, so the fade lasts 255 frames whatever the frame rate.
				// The texts all start at zero and reach 255 together.
				TempColor.a++;
				if (TempColor.a>=255) isAppearText=false;
				TextObject.color = TempColor;
			}

		}


		if (isRateUs)
		{
			// Quit moves at 70 units per second while x is below 15; rate-us moves at 100 per
			// second while y is at most 50.
			if (QuitButton.transform.position.x<15)
			{
            	QuitButton.transform.position += new Vector3(Time.deltaTime * 70,0,0);
			}

			if (RateUsButton.transform.position.y <= 50)
			{
            	RateUsButton.transform.position += new Vector3(0,Time.deltaTime * 100 ,0);
			}
		}

	}

	IEnumerator Delay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
		isAppearText=true;
	}

	IEnumerator RateUsDelay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
		isRateUs=true;
	}

	public void RateUsButtonClicked()
	{
		if(GameAnalyticsScript.FlurryAgent !=null)
		{
			GameAnalyticsScript.FlurryAgent.service.LogEvent("FINALSCREEN_RATEUS_CLICKED");
		}

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
	}

	public void QuitButtonClicked()
	{
		Application.Quit();
	}
	
}
