/*
 * Runs one race: loads the saved language, spawns the chosen map, counts elapsed time, polls
 * FinishPointScript for the finish and then scores and saves the best result. OnGUI draws the
 * timer, the pause, restart and finish panels, and a height slider whose value CameraScript reads
 * every frame. Scene changes triggered by buttons are deferred until the click sound has finished
 * playing.
 */
using UnityEngine;

[System.Serializable]
public class GameManagerScript : MonoBehaviour {
    
    public float time;// 计时
    
    public bool isFinished;

    public Transform mapPoint;
    public float totalScore;
    public GameObject[] maps;
    public int choosenMap;
    public GameObject mapInstance;
    public bool isFinished2;







    public Texture panel1;
    public Texture panel2;
    public Texture panel3;
    public bool isPaused;
    public GUISkin myGUI;
    public float heightValue;
    public int language;
    public string[] languageArray;
    public bool buttonPressed;
    public int sceneNumber;
	// Use this for initialization
	void Start ()
    {

        // Keeps the screen on during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // GetInt returns 0 for a missing key, so a first run falls back to language 1.
        language = PlayerPrefs.GetInt("Language");

        if(language == 0)
        {
            language = 1;
        }

        time = 0;
        // Index into maps; it comes from the PlayerDataManager object.
        choosenMap = GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber;

        mapInstance = (GameObject) Instantiate(maps[choosenMap],mapPoint.transform.position,mapPoint.transform.rotation);

        heightValue = 16;
	}

    void Update()
    {
        // Waits for the button sound to stop before loading the chosen scene.
        if (buttonPressed && !audio.isPlaying)
        {
            buttonPressed = false;
            Application.LoadLevel(sceneNumber);
        }
        if(language == 1)
        {
            // Rebuilt every frame; OnGUI uses index 0 quit, 5 time, 6 restart, 7 pause, 8
            // continue, 9 score and 10 try again.
            languageArray = new [] {"QUIT", "CREDITS", "SETTINGS", "TOTAL SCORE", "BACK", "TIME", "RESTART" , "PAUSE" , "CONTINUE" , "SCORE" , "TRY AGAIN"};
        }
        else if(language == 2)
        {
            languageArray = new [] {"ENDE", "KREDITE", "EINSTELLUNGEN", "TOTAL SCORE", "ZURÜCK", "ZEIT", "NEUSTART" , "PAUSE" , "WEITER" , "SCORE" , "WIEDER VERSUCHEN"};
        }
        else if(language == 3)
        {
            languageArray = new[] { "QUITTER", "CREDITS", "REGLAGES", "SCORE TOTAL", "RETOUR", "TEMPS", "REDÉMARRAGE", "PAUSE", "CONTINUER", "SCORE" , "ESSAYER A NOUVEAU"};
        }
        else if(language == 4)
        {
            languageArray = new [] {"QUIT", "CREDITS", "IMPOSTAZIONI", "PUNTEGGIO TOTALE", "INDIETRO", "TEMPO", "RICOMINCIA" , "PAUSE" , "CONTINUA" , "PUNTEGGIO" , "RIPROVA"};
        }
        else if(language == 5)
        {
            languageArray = new[] { "SALIR", "CRÉDITOS", "AJUSTES", "PUNTUACIÓN TOTAL", "ESPALDA", "TIEMPO", "REANUDAR", "PAUSA", "CONTINUAR", "PUNTUACIÓN", "INTÉNTALO DE NUEVO"};
        }
        else if(language == 6)
        {
            languageArray = new[] { "ÇIKIŞ", "TEŞEKKÜR", "AYARLAR", "TOPLAM PUAN", "GERI", "SÜRE", "BAŞTAN", "DURDUR", "DEVAM ET", "PUAN", "TEKRAR DENE" };
        }
        


        if (!isFinished)
        {
            // Uses the previous frame's flag, since the poll comes after; once the finish is
            // reached the timer stops.
            time += Time.deltaTime;
        }
        
        isFinished = GameObject.Find("FinishPoint").GetComponent<FinishPointScript>().isFinished;

        // isFinished2 makes scoring and saving happen only once; the reset of isFinished lasts
        // only until the next frame's poll.
        if (isFinished && !isFinished2)
        {
            isFinished = false;
            isFinished2 = true;
            calculateScore();
            saveScore();
        }

    }
    public void saveScore()
    {
        // The key is the map index as text; an absent key reads as 0, so the first positive score
        // is saved, truncated to an int.
        if (PlayerPrefs.GetInt(choosenMap.ToString()) < totalScore)
        {
            PlayerPrefs.SetInt(choosenMap.ToString(), (int)totalScore);
        }
    }



 
    public void calculateScore()
    {
        // Total becomes 31 times the fruit score plus a time bonus: 200 points in 60 seconds give
        // 6200 + round(3000000/60) = 56200.
        totalScore = totalScore + (totalScore * 30) + Mathf.Round((1/time*3000000));
    }

    public void OnGUI()
    {
        GUI.skin = myGUI;
        myGUI.label.fontSize = Screen.width / 30;

        /*
         * Creating Timer Panel
         * */

        GUI.DrawTexture(new Rect(Screen.width / 70, Screen.height / 100, Screen.width / 3.8f, Screen.height / 10), panel3);
        GUI.Label(new Rect(Screen.width / 200, Screen.height / 180, Screen.width / 4, Screen.height / 10), languageArray[5] + " : " + time.ToString("F1"));
        
        /*
         * Button My GUI
         * */
        myGUI.button.fontSize = Screen.width / 50;
        if (!isPaused && !isFinished)
        {
            if (GUI.Button(new Rect(Screen.width / 1.125f, Screen.height / 100, Screen.width / 10, Screen.height / 10), languageArray[7]))
            {
                isPaused = true;
                // Time scale 0 freezes physics and the deltaTime-based timer until continue
                // restores it.
                Time.timeScale = 0;
                audio.Play();
            }
        }
        myGUI.button.fontSize = Screen.width / 35;
        if (isPaused)
        {
            GUI.DrawTexture(new Rect(Screen.width / 2.94f, Screen.height / 6, Screen.width / 2.5f, Screen.height / 1.4f), panel2);
            if (GUI.Button(new Rect(Screen.width / 2.4f, Screen.height / 3.5f, Screen.width / 4, Screen.height / 6), languageArray[8]))
            {
                Time.timeScale = 1;
                isPaused = false;
                audio.Play();
            }

            if (GUI.Button(new Rect(Screen.width / 2.4f, Screen.height / 2, Screen.width / 4, Screen.height / 6), languageArray[0]))
            {
                Time.timeScale = 1;
                isPaused = false;
                audio.Play();
                buttonPressed = true;
                sceneNumber = 2;
            }
        }
        if (isFinished)
        {
            GUI.DrawTexture(new Rect(Screen.width / 2.94f, Screen.height / 6, Screen.width / 2.5f, Screen.height / 1.4f), panel1);
            GUI.Label(new Rect(Screen.width / 2.4f, Screen.height / 5.2f, Screen.width / 4, Screen.height / 6), languageArray[9] + " : " + totalScore.ToString());
            // The continue button on the finish panel goes to scene 2, like quit in the pause
            // panel.
            if (GUI.Button(new Rect(Screen.width / 2.6f, Screen.height / 2.8f, Screen.width / 3.2f, Screen.height / 6), languageArray[8]))
            {
                buttonPressed = true;
                sceneNumber = 2;
                audio.Play();
            }
            if (GUI.Button(new Rect(Screen.width / 2.6f, Screen.height / 1.8f, Screen.width / 3.2f, Screen.height / 6), languageArray[10]))
            {
                audio.Play();
                // Reloads the current level right away, without waiting for the sound.
                Application.LoadLevel(Application.loadedLevelName);
            }
        }
        myGUI.button.fontSize = Screen.width / 50;
        if (!isPaused && !isFinished)
        {
            if (GUI.Button(new Rect(Screen.width / 1.31f, (Screen.height / 100), Screen.width / 8.5f, Screen.height / 10), languageArray[6]))
            {
                audio.Play();
                Application.LoadLevel(Application.loadedLevelName);
            }
        }

        // The slider runs from 40 at the top to -20 at the bottom; CameraScript adds this value
        // above the car.
        heightValue = GUI.VerticalSlider(new Rect(Screen.width - 40, Screen.height / 4, Screen.width / 8, Screen.height/3), heightValue, 40, -20);
    }

    public void Main()
    {
    }
}
