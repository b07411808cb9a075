/*
 * Fades a set of UI texts in: Start makes them transparent, and after DelayToText each frame adds
 * Speed to their alpha until full.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextAppearController : MonoBehaviour {

	public Text[] UITextObjects;
	bool isAppearText;
	public float DelayToText = 3.0f;
	Color32 TempColor;

	public byte Speed =1;

	// Use this for initialization
	void Start () {
		StartCoroutine(Delay(DelayToText));

		foreach(var TextObject in UITextObjects)
		{
			TempColor = TextObject.color;
			TempColor.a=0;
			TextObject.color = TempColor;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (isAppearText)
		{
			foreach(var TextObject in UITextObjects)
			{
				TempColor = TextObject.color;
				// The int sum is capped at 255 before the byte cast, and from 250 the alpha snaps
				// to 255 and the fade stops; a Speed of 0 never finishes.
				TempColor.a=(byte)System.Math.Min(255,TempColor.a+Speed);
				if (TempColor.a>=250) {
					isAppearText=false;
					TempColor.a=255;
				}
				TextObject.color = TempColor;
			}

		}
	}

	IEnumerator Delay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
		isAppearText=true;
	}
}
