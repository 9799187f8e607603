/*
 * Marks the race finished when a Player-tagged collider enters this trigger and plays its sound;
 * GameManagerScript polls isFinished every frame.
 */
using UnityEngine;

[System.Serializable]
public class FinishPointScript : MonoBehaviour {

    public bool isFinished;
	// Use this for initialization
	void Start () {
        isFinished = false;
	}

    public void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == ("Player"))
        {
            Debug.Log("fsdfsfs");
            isFinished = true;
            audio.Play();

            
        }
    }

    void Main()
    {
    }
}
