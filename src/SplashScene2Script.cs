/*
 * Keeps the screen awake and shows a second full-screen logo for three seconds before loading the
 * scene at build index 2.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class SplashScene2Script : MonoBehaviour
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
		// Elapsed time is counted from zero, which Start sets.
		time += Time.deltaTime;
		if (!(time < waitTime))
		{
			Application.LoadLevel(2);
		}
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), logo);
	}

	public virtual void Main()
	{
	}

}
