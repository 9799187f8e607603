/*
 * Keeps the screen awake and shows a full-screen logo for three seconds before loading the scene
 * at build index 1.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class SplashScene1Script : MonoBehaviour
{
	public float time;
	public float waitTime;
	public Texture logo;
	public virtual void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		time = 0;
		waitTime = 3;
	}

	public virtual void Update()
	{
		time += Time.deltaTime;
		// Elapsed time is compared against waitTime, which Start sets to 3 seconds.
		if (!(time < waitTime))
		{
			Application.LoadLevel(1);
		}
	}

	public virtual void OnGUI()
	{
		// Fills the whole screen, so the logo stretches to fit the screen's aspect ratio.
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), logo);
	}

	public virtual void Main()
	{
	}

}
