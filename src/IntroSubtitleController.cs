/*
 * Plays timed story subtitles over an intro scene. IntroSceneID picks a starting index. Each Delay
 * wait advances the index by one and shows the localized line for it, which schedules the next
 * wait from TextWaitingTimes, until an index that blanks the text ends the chain. Start also
 * applies the saved language and adjusts the subtitle layout for tall or specific screens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class IntroSubtitleController : MonoBehaviour {

	public int IntroSceneID;
	public Text SubtitleText;
	/// <summary>
	/// Seconds each line stays before the next, indexed by SubtitleIndex; scene 1, for example,
	/// reads entries 8 to 10.
	/// </summary>
	public float [] TextWaitingTimes;
	int SubtitleIndex;

	public GameObject SkipButtonObj;

	public float IntialWaitingTime = 3.0f;
	public float DisplayTextTime = 3.0f;
	// Use this for initialization
	void Start () {
		// Sets the localization service's language from the save before any subtitle is fetched.
		LocalizationService.LocalizationRef.Localization =  SaveManager.SaveManagerRef.GetLanguage();
		SetSubtitleIndex();
        StartCoroutine(Delay(IntialWaitingTime));
        ConfigureForIphoneX();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	IEnumerator Delay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
		SubtitleIndex++;
		
		SetSubtitleText();
	}

	void SetSubtitleIndex()
	{
		// Each start index is one below the first line shown, because Delay increments before
		// displaying. Scene 0 shows 1 to 6, scene 1 shows 8 to 10, and scene 2 shows 12 to 14. Any
		// other ID keeps the default 0 and plays as scene 0.
		switch(IntroSceneID)
		{
			case 0: 
				SubtitleIndex = 0;
			break;
				
			case 1: 
				SubtitleIndex = 7;
			break;
			
			case 2: 
				SubtitleIndex = 11;
			break;
				
		}
	}

	void SetSubtitleText()
	{
		switch(SubtitleIndex)
		{
			case 1:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_Kingdom_1",SaveManager.SaveManagerRef.GetLanguage());
			break;

			case 2:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_Kingdom_2",SaveManager.SaveManagerRef.GetLanguage());
			break;

			case 3:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_Kingdom_3",SaveManager.SaveManagerRef.GetLanguage());
			break;

			case 4:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_Kingdom_4",SaveManager.SaveManagerRef.GetLanguage());
			break;

			case 5:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_Kingdom_5",SaveManager.SaveManagerRef.GetLanguage());
			break;

			case 6:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_Kingdom_6",SaveManager.SaveManagerRef.GetLanguage());
			break;

			// Indexes 7, 11 and 15 clear the text and return without scheduling, which ends each
			// scene's sequence.
			case 7:
				SubtitleText.text = string.Empty;
			return;

			case 8:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_Valley_1",SaveManager.SaveManagerRef.GetLanguage());
			break;

			case 9:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_Valley_2",SaveManager.SaveManagerRef.GetLanguage());
			break;

			case 10:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_Valley_3",SaveManager.SaveManagerRef.GetLanguage());
			break;
			
			case 11:
				SubtitleText.text = string.Empty;
			return;
			
			case 12:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_EthanIntro_1",SaveManager.SaveManagerRef.GetLanguage());
			break;
			
			case 13:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_EthanIntro_2",SaveManager.SaveManagerRef.GetLanguage());
			break;
			
			case 14:
				SubtitleText.text = LocalizationService.LocalizationRef.GetTextByKeyWithLocalize("Story_EthanIntro_3",SaveManager.SaveManagerRef.GetLanguage());
			break;
			
			case 15:
				SubtitleText.text = string.Empty;
			return;
			
		}

		// Each shown subtitle but the closing empty one schedules the next one, so TextWaitingTimes
		// needs an entry at every index reached. An index with no case leaves the previous text on screen.
		StartCoroutine(Delay(TextWaitingTimes[SubtitleIndex]));
	}


	public void DisableSkipButton()
	{
		SkipButtonObj.SetActive(false);
	}

	void ConfigureForIphoneX()
	{
		RectTransform TempSubtittleRectTransform;

		TempSubtittleRectTransform = SubtitleText.GetComponent<RectTransform>();
		
		// Aspect ratios below 0.6 narrow the subtitle box by 100 units while keeping its height.
		if(CameraFieldViewController.AspectRatio <0.6f)
		{
			Rect TempSubtitleRect;
			TempSubtitleRect = TempSubtittleRectTransform.rect;

			TempSubtitleRect.width-=100;
			TempSubtittleRectTransform.sizeDelta = new Vector2(TempSubtitleRect.width,TempSubtitleRect.height);
		}

		// On a screen of exactly 1125 by 2436 pixels, or when the saved aspect ratio equals 0.46,
		// the subtitle object is deactivated and moved to y 20, and the skip button is lowered by
		// 20.
		if((Screen.width==1125 && Screen.height==2436) || 
			SaveManager.SaveManagerRef.GetAspectRatio()==0.46)
		{
			SubtitleText.gameObject.SetActive(false);
			Vector3 TempVector;
			TempVector = TempSubtittleRectTransform.position;
			TempVector.y =20;
			TempSubtittleRectTransform.position=TempVector;			
			
			TempVector = SkipButtonObj.transform.position;
			TempVector.y-=20;
			SkipButtonObj.transform.position = TempVector;

		}

	}
	
}
