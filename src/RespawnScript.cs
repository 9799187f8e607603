/*
 * Reloads the current scene whenever a collider tagged Player enters this object's trigger.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class RespawnScript : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Player")
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
	}

	public virtual void Main()
	{
	}

}
