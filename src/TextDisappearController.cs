/*
 * Fades a set of UI texts out after DelayToText, lowering each alpha by Speed per frame from
 * whatever value it starts at.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextDisappearController : MonoBehaviour {

	public Text[] UITextObjects;
	bool isDisappearText;
	public float DelayToText = 3.0f;
	Color32 TempColor;
	public byte Speed =5;

	// Use this for initialization
	void Start () {
		StartCoroutine(Delay(DelayToText));
	}
	
	// Update is called once per frame
	void Update () {
		if (isDisappearText)
		{
			// Cleared each frame and set again while any text stays above 10. With alpha 255 and
			// Speed 5, 49 frames reach 10, which then snaps to 0.
			isDisappearText=false;
			foreach(var TextObject in UITextObjects)
			{
				TempColor = TextObject.color;
				TempColor.a=(byte)System.Math.Max(0,TempColor.a-Speed);
				if (TempColor.a<=10) 
				{
					TempColor.a=0;
				}
				else
					isDisappearText=true;
				TextObject.color = TempColor;
			}

		}
	}

		IEnumerator Delay(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
		isDisappearText = true;
	}
}
