/*
 * Releasing S saves a triple-size screenshot, named by current time, under persistent data.
 */
using UnityEngine;
using System;

public class ScreenShot : MonoBehaviour {

	void Update () {
		if (Input.GetKeyUp(KeyCode.S)) {
			Application.CaptureScreenshot (Application.persistentDataPath + "/Screen" + System.DateTime.Now.ToLongTimeString()+ ".png", 3);
		
		}
	}
}
