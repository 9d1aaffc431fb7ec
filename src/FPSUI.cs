/*
 * Draws a smoothed frame rate and frame time in the lower right corner, only while GameControl has
 * cheats on, coloured red, yellow or green by speed.
 */
using UnityEngine;
using Bradenix.Game;

public class FPSUI : MonoBehaviour
{

	float deltaTime = 0.0f;
	GUIStyle style;
	Rect rect;
	GameControl gameControl;
	
	void Start ()
	{
		gameControl = (GameControl)GameObject.FindObjectOfType(typeof(GameControl)); //Shortcut
		useGUILayout = false;
		int w = Screen.width, h = Screen.height;
		
		style = new GUIStyle();
		// The label area spans the right half of the screen, and its height and font size are both
		// 2% of the screen height.
		rect = new Rect(w * 0.5f, h - 30.0f, w*0.5f - 30.0f, h * 2 / 100);

		style.alignment = TextAnchor.LowerRight;
		style.fontSize = h * 2 / 100;
	} //Start

	void Update()
	{
		// Exponential average with 10% weight: an average of 0.016 and a 0.026 frame gives 0.017.
		deltaTime += (Time.deltaTime- deltaTime) * 0.1f;
	} //Update

	void OnGUI()
	{
		if (!gameControl.cheatsOn) return;

		float delayMS = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		float frameDelta = Time.deltaTime;

		if (fps < 10) style.normal.textColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);
		else if (fps < 30) style.normal.textColor = new Color(1.0f, 0.92f, 0.016f, 1.0f);
		else style.normal.textColor = new Color(0.0f, 1.0f, 0.0f, 1.0f);

		// A zero frame delta, as when time is scaled to 0, makes the text fully transparent.
		if (frameDelta == 0) style.normal.textColor = new Color(0.0f, 0.0f, 0.0f, 0.0f); //hide
		
		GUI.Label(rect, string.Format("{0:0.0} fps ({1:0.0} ms)", fps, delayMS), style);
	} //OnGUI
} //FPSUI
