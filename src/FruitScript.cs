/*
 * Gives each fruit a score chosen by its object name, adds it to the GameManager's totalScore at
 * Start, and takes it back whenever the fruit touches Terrain before the finish.
 */
using UnityEngine;

[System.Serializable]
public class FruitScript : MonoBehaviour {

    public float myScore;
	// Use this for initialization
	void Start () {

        // A name outside this list keeps whatever myScore was set in the inspector.
        if (name == "Watermelon")
        {
            myScore = 60;
        }
        else if (name == "Melon")
        {
            myScore = 50;
        }
        else if (name == "Coconut")
        {
            myScore = 40;
        }
        else if (name == "Tomato")
        {
            myScore = 30;
        }
        else if (name == "Orange")
        {
            myScore = 20;
        }

        // Since every fruit adds itself here, totalScore starts as the sum of all fruits in the
        // scene.
        GameObject.Find("GameManager").GetComponent<GameManagerScript>().totalScore = GameObject.Find("GameManager").GetComponent<GameManagerScript>().totalScore + myScore;
	}

    public void OnCollisionEnter(Collision collision)
    {
        // Each Terrain collision subtracts again, so a fruit that bounces can be deducted more
        // than once.
        if (collision.gameObject.tag == "Terrain" && !GameObject.Find("GameManager").GetComponent<GameManagerScript>().isFinished)
        {
            GameObject.Find("GameManager").GetComponent<GameManagerScript>().totalScore = GameObject.Find("GameManager").GetComponent<GameManagerScript>().totalScore - myScore;
        }

        if (collision.gameObject.tag == "Terrain")
        {
            audio.Play();
        }
    }

    public void Main()
    {
    }
}
