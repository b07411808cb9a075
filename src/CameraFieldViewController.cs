/*
 * Stores the screen's width over height as a float on Awake.
 */
using UnityEngine;

public class CameraFieldViewController : MonoBehaviour {

	public static float AspectRatio;

	void Awake()
	{
		AspectRatio = (float)Screen.width/Screen.height;
	}
}
