/*
 * Keeps this object alive across scene loads and refreshes every map score each frame from the
 * PlayerPrefs integer stored under that map's index.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class PlayerDataManagerScript : MonoBehaviour
{
	public float[] mapScores;
	public int mapNumber;
	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void Update()
	{
		for (var i = 0; i < mapScores.Length; i++)
		{
			mapScores[i] = PlayerPrefs.GetInt(i.ToString());
		}
	}

	public virtual void Main()
	{
	}

}
