/*
 * Drives a Unity main menu drawn with immediate-mode GUI. Start reads the map pack purchase state,
 * the saved language and the per-map scores from PlayerPrefs. Update picks the label strings for
 * the current language and, once a click sound has finished, loads the scene a button asked for.
 * OnGUI draws the background and uses sceneName to choose the menu, credits or settings screen.
 * The menu screen shows four pages of eight numbered map buttons; each is gated by the sum of the
 * scores of all earlier maps and, from the map labelled 7 on, also by the map pack purchase.
 * Buttons never load a scene themselves: they set sceneNumber and buttonPressed and start the
 * AudioSource, and Update does the load, while needPoints, time and needPack carry the prompts
 * across GUI passes.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class MenuManagerScript: MonoBehaviour {
	/// <summary>
	/// Only the length of this object's PlayerDataManagerScript.mapScores array is read here, in
	/// Start, to bound the two score loops. Map selection in menuScene goes through a separate
	/// GameObject.Find("PlayerDataManager") lookup by name, not through this reference.
	/// </summary>
	public GameObject playerDataManager;
	/// <summary>
	/// Snapshot of each map's saved score: entry k is read from the PlayerPrefs integer key
	/// k.ToString() in Start and is not refreshed afterwards. Unlock checks use these Start-time
	/// values, while the labels under the map buttons re-read PlayerPrefs on each GUI pass. The
	/// array must hold at least as many entries as the manager's array, and at least 31 for the
	/// last map's check.
	/// </summary>
	public float[] mapScores;
	/// <summary>
	/// Sum of the scores of the maps before the one last clicked. It is a field rather than a local
	/// because the shortfall label reads it on later GUI passes, after the click itself has been
	/// handled.
	/// </summary>
	public float tempScore;
	/// <summary>
	/// Sum of mapScores, built once in Start and shown in the header label of the menu screen; it
	/// is not recomputed when scores change.
	/// </summary>
	public float totalScore;
	/// <summary>
	/// Shared loop counter for the unlock sums in menuScene; each map block resets it to 0 before
	/// use, so its value carries no meaning between clicks.
	/// </summary>
	public int i;
	/// <summary>
	/// Set when a clicked map is locked by score. While it is set, OnGUI shows the shortfall
	/// message and advances time.
	/// </summary>
	public bool needPoints;
	/// <summary>
	/// Current map page, kept between 1 and 4 by the arrow buttons. Page p holds the maps labelled
	/// 8p-7 to 8p, for example page 2 holds 9 to 16.
	/// </summary>
	public int pageNumber;
	public GUISkin myGUI;
	public GUISkin myGUI2;
	/// <summary>
	/// Selects the screen OnGUI draws: "Menu", "Credits" or "Settings". The back buttons and the
	/// settings and credits buttons switch it, which changes screens without loading a scene.
	/// </summary>
	public string sceneName;
	/// <summary>
	/// Seconds the shortfall message has been on screen, compared against 5 in menuScene.
	/// </summary>
	public float time;
	/// <summary>
	/// Points required for the last clicked map: 50000 times its zero-based mapNumber. For example
	/// the button labelled 5 (mapNumber 4) needs 200000, and the label 32 (mapNumber 31) needs
	/// 1550000.
	/// </summary>
	public int needScore;
	/// <summary>
	/// Values 1 to 6 select a row of strings in Update. The settings screen saves it under the
	/// PlayerPrefs key "Language", and Start restores it.
	/// </summary>
	public int language;
	/// <summary>
	/// Fourteen UI strings indexed by position: 0 quit, 1 credits, 2 settings, 3 total score, 4
	/// back, 11 and 12 the two halves of the shortfall message, 13 store. The GUI code reads
	/// indices 0 to 4 and 11 to 13, so every language row must keep this order.
	/// </summary>
	public string[] languageArray;
	public GameObject scriptObject;
	/// <summary>
	/// Result of the "mappack" purchase query, read once in Start. From the map labelled 7 onward a
	/// map opens only when this is true.
	/// </summary>
	public bool purchased;
	public Texture panel1;
	public Texture hoverarrowleft;
	public Texture hoverarrowright;
	public Texture storeButton;
	/// <summary>
	/// Request flag polled by Update: when set, the scene at build index sceneNumber is loaded as
	/// soon as the AudioSource stops playing.
	/// </summary>
	public bool buttonPressed;
	/// <summary>
	/// Build index for Update to load. The map buttons set 3, and the store button and the dialog's
	/// buy button set 4.
	/// </summary>
	public int sceneNumber;
	/// <summary>
	/// Declared as object although only true and false are assigned, so OnGUI converts it with
	/// RuntimeServices.ToBool. It is set when a map's score requirement is met but the pack is not
	/// owned, and either dialog button clears it.
	/// </summary>
	public object needPack;
	public Texture backgroundTex;
	/// <summary>
	/// Runs once before the first frame. The rest of the menu depends on the fields it fills:
	/// purchased, language, pageNumber, sceneName and the score totals.
	/// </summary>
	public virtual void Start() {
		// The screen stays on while the menu is idle.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The purchase records are loaded before HasPurchased is queried. purchased is read only
		// here, so a purchase made later counts only the next time this component starts.
		AndroidPurchases.Load();
		AndroidPurchases.Load();
		if (AndroidPurchases.HasPurchased("mappack")) {
			purchased = true;
		} else {
			purchased = false;
		}
		// PlayerPrefs.GetInt returns 0 when the key is absent, so on a first run language falls
		// back to 1, the English strings.
		language = PlayerPrefs.GetInt("Language");
		if (language == 0) {
			language = 1;
		}
		// The menu opens on page 1 of the main screen, with the unlock sum cleared.
		pageNumber = 1;
		sceneName = "Menu";
		tempScore = 0;
		// The bound comes from the manager's array, not from this.mapScores, so this.mapScores
		// must be at least that long or the assignment throws IndexOutOfRangeException. Map k's
		// score is stored under the key "k"; for example map 0 uses "0".
		for (int a = 0; a < playerDataManager.GetComponent<PlayerDataManagerScript>().mapScores.Length; a++) {
			mapScores[a] = PlayerPrefs.GetInt((a).ToString());
		}
		// totalScore is added onto its current value rather than reset first. Starting from the
		// default 0, saved scores of 1200 and 800 give 2000.
		for (int b = 0; b < playerDataManager.GetComponent<PlayerDataManagerScript>().mapScores.Length; b++) {
			totalScore += mapScores[b];
		}
	}
	
	/// <summary>
	/// Unity calls Update each frame before OnGUI, so the strings chosen here are in place before
	/// the first GUI pass indexes languageArray.
	/// </summary>
	public virtual void Update() {
		// The array is rebuilt each frame, so a language picked on the settings screen appears on
		// the next frame. A language value outside 1 to 6 leaves whatever array was there before.
		if (language == 1) {
			languageArray = new string[] {"QUIT", "CREDITS", "SETTINGS", "TOTAL SCORE", "BACK", "TIME", "RESTART", "PAUSE", "CONTINUE", "SCORE", "TRY AGAIN", "NEED", "MORE POINTS", "STORE"};
		}
		else if (language == 2) {
			// Each row must hold fourteen entries in the English order, because OnGUI reads them
			// by index, for example 13 for the store button.
			languageArray = new string[] {"ENDE", "KREDITE", "EINSTELLUNGEN", "TOTAL SCORE", "ZURÜCK", "ZEIT", "NEUSTART", "PAUSE", "WEITER", "SCORE", "WIEDER VERSUCHEN", "BRAUCHEN", "PUNKTE", "STORE"};
		}
		else if (language == 3) {
			languageArray = new string[] {"QUITTER", "CREDITS", "REGLAGES", "SCORE TOTAL", "RETOUR", "TEMPS", "REDÉMARRAGE", "PAUSE", "CONTINUER", "SCORE", "ESSAYER A NOUVEAU", "BESOIN", "DE POINTS", "MAGASIN"};
		}
		else if (language == 4) {
			languageArray = new string[] {"QUIT", "CREDITS", "IMPOSTAZIONI", "PUNTEGGIO TOTALE", "INDIETRO", "TEMPO", "RICOMINCIA", "PAUSE", "CONTINUA", "PUNTEGGIO", "RIPROVA", "BISOGNO", "DI PUNTI", "STORE"};
		}
		else if (language == 5) {
			languageArray = new string[] {"SALIR", "CRÉDITOS", "AJUSTES", "PUNTUACIÓN TOTAL", "ESPALDA", "TIEMPO", "REANUDAR", "PAUSA", "CONTINUAR", "PUNTUACIÓN", "INTÉNTALO DE NUEVO", " NECESITA", "LOS PUNTOS", "TIENDA"};
		}
		else if (language == 6) {
			languageArray = new string[] {"ÇIKIŞ", "TEŞEKKÜR", "AYARLAR", "TOPLAM PUAN", "GERI", "SÜRE", "BAŞTAN BAŞLA", "DURDUR", "DEVAM ET", "PUAN", "TEKRAR DENE", "IHTIYACINIZ VAR", "PUANA", "MAĞAZA"};
		}
		// The scene load waits until the click sound has finished, so the level change does not
		// cut the sound off. buttonPressed is cleared first so that the load is requested only
		// once.
		if (buttonPressed && !GetComponent<AudioSource>().isPlaying) {
			buttonPressed = false;
			Application.LoadLevel(sceneNumber);
		}
	}

	/// <summary>
	/// Unity may call OnGUI several times a frame, once per GUI event, so all drawing and button
	/// checks repeat on each call. The background is drawn first so that every screen lies on top
	/// of it. A sceneName other than the three handled leaves only the background.
	/// </summary>
	public virtual void OnGUI() {
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backgroundTex);
		if (sceneName == "Menu") {
			menuScene();
		}
		else if (sceneName == "Credits") {
			creditsScene();
		}
		else if (sceneName == "Settings") {
			settingsScene();
		}
	}

	/// <summary>
	/// Draws the credits screen. Its header and back button use the same positions and sizes as
	/// settingsScene. Font sizes come from integer division of Screen.width; for example 1920 / 30
	/// gives 64 for the header label.
	/// </summary>
	public virtual void creditsScene() {
		GUI.skin = myGUI;
		myGUI.label.fontSize = Screen.width / 30;
		GUI.Label(new Rect(Screen.width / 4, Screen.height / 60, Screen.width / 2, Screen.height / 8), languageArray[1]);
		myGUI.button.fontSize = Screen.width / 60;
		// Back only switches sceneName to "Menu", so no scene loads; the sound plays while the
		// menu screen draws on the next pass.
		if (GUI.Button(new Rect(Screen.width / 80, Screen.height / 1.2f, Screen.width / 10, Screen.height / 8), languageArray[4])) {
			sceneName = "Menu";
			GetComponent<AudioSource>().Play();
		}
		// The panel is drawn after the back button and before the credit lines, so the lines sit
		// on top of it.
		GUI.DrawTexture(new Rect(Screen.width / 70, Screen.height / 6.5f, Screen.width / 1, Screen.height / 1.5f), panel1);
		// The credit lines are fixed text, not taken from languageArray, so they stay the same in
		// every language.
		GUI.Label(new Rect(Screen.width / 5.8f, Screen.height / 4.9f, Screen.width / 1.5f, Screen.height / 8), "ALL RIGHTS OF THIS GAME BELONG TO NORTHWIND STUDIO");
		GUI.Label(new Rect(Screen.width / 5.8f, Screen.height / 3.15f, Screen.width / 1.5f, Screen.height / 8), "MODELS : NORTHWIND STUDIO");
		GUI.Label(new Rect(Screen.width / 5.8f, Screen.height / 2.63f, Screen.width / 1.5f, Screen.height / 8), "PROGRAMMING : NORTHWIND STUDIO");
		GUI.Label(new Rect(Screen.width / 5.8f, Screen.height / 2.2f, Screen.width / 1.5f, Screen.height / 8), "TEXTURES : NORTHWIND STUDIO");
		GUI.Label(new Rect(Screen.width / 5.8f, Screen.height / 1.9f, Screen.width / 1.5f, Screen.height / 8), "SAND TEXTURE : SAM SAMPLE");
	}

	/// <summary>
	/// Draws the settings screen with six language buttons in two columns. Each button sets
	/// language and saves it at once.
	/// </summary>
	public virtual void settingsScene() {
		GUI.skin = myGUI;
		myGUI.label.fontSize = Screen.width / 30;
		GUI.Label(new Rect(Screen.width / 4, Screen.height / 60, Screen.width / 2, Screen.height / 8), languageArray[2]);
		myGUI.button.fontSize = Screen.width / 60;
		if (GUI.Button(new Rect(Screen.width / 80, Screen.height / 1.2f, Screen.width / 10, Screen.height / 8), languageArray[4])) {
			sceneName = "Menu";
			GetComponent<AudioSource>().Play();
		}
		GUI.DrawTexture(new Rect(Screen.width / 70, Screen.height / 6.5f, Screen.width / 1, Screen.height / 1.5f), panel1);
		// Saving on the click, rather than when leaving the screen, means Start restores the
		// choice on the next launch even if the player never presses back. Update switches the
		// strings on the next frame.
		if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 4, Screen.width / 7, Screen.height / 8), "ENGLISH")) {
			language = 1;
			PlayerPrefs.SetInt("Language", language);
			GetComponent<AudioSource>().Play();
		}
		if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2.53f, Screen.width / 7, Screen.height / 8), "DEUTSCH")) {
			language = 2;
			PlayerPrefs.SetInt("Language", language);
			GetComponent<AudioSource>().Play();
		}
		if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 1.85f, Screen.width / 7, Screen.height / 8), "FRANÇOIS")) {
			language = 3;
			PlayerPrefs.SetInt("Language", language);
			GetComponent<AudioSource>().Play();
		}
		// The second column starts at Screen.width / 1.67. Its rows repeat the first column's
		// heights, Screen.height / 4, / 2.53 and / 1.85.
		if (GUI.Button(new Rect(Screen.width / 1.67f, Screen.height / 4, Screen.width / 7, Screen.height / 8), "ITALIANO")) {
			language = 4;
			PlayerPrefs.SetInt("Language", language);
			GetComponent<AudioSource>().Play();
		}
		if (GUI.Button(new Rect(Screen.width / 1.67f, Screen.height / 2.53f, Screen.width / 7, Screen.height / 8), "ESPAÑOL")) {
			language = 5;
			PlayerPrefs.SetInt("Language", language);
			GetComponent<AudioSource>().Play();
		}
		if (GUI.Button(new Rect(Screen.width / 1.67f, Screen.height / 1.85f, Screen.width / 7, Screen.height / 8), "TÜRKÇE")) {
			language = 6;
			PlayerPrefs.SetInt("Language", language);
			GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Draws the main menu. It shows the total score header, the store, page, quit, settings and
	/// credits buttons, then the current page's eight map buttons, and finally the shortfall
	/// message and the pack dialog. All state changes here go through fields that Update or later
	/// GUI passes act on.
	/// </summary>
	public virtual void menuScene() {
		GUI.skin = myGUI;
		myGUI.label.fontSize = Screen.width / 35;
		GUI.DrawTexture(new Rect(Screen.width / 150, Screen.height / 100, Screen.width / 2, Screen.height / 6), panel1);
		// Shows the Start-time total next to the translated caption, for example "TOTAL SCORE :
		// 2000" in English.
		GUI.Label(new Rect(Screen.width / 25, Screen.height / 60, Screen.width / 2.5f, Screen.height / 8), languageArray[3] + " : " + totalScore.ToString());
		// Like the map buttons, the store button only requests scene 4 and plays the click sound.
		// Update does the load once the sound ends.
		if (GUI.Button(new Rect(Screen.width / 2.12f, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 7), languageArray[13])) {
			sceneNumber = 4;
			buttonPressed = true;
			GetComponent<AudioSource>().Play();
		}
		// The store icon is drawn after the button so that it appears over the button's lower
		// area.
		GUI.DrawTexture(new Rect(Screen.width / 2.2f, Screen.height / 1.11f, Screen.width / 14, Screen.height / 12), storeButton);
		myGUI.button.fontSize = Screen.width / 20;
		GUI.DrawTexture(new Rect(Screen.width / 1.14f, Screen.height / 2.6f, Screen.width / 15, Screen.height / 9), hoverarrowright);
		// Because of the && short-circuit, the > button is not even created on page 4, although
		// the arrow texture above is still drawn. The trailing pageNumber < 4 check keeps the page
		// within 1 to 4.
		if (pageNumber != 4 && GUI.Button(new Rect(Screen.width / 1.14f, Screen.height / 2.6f, Screen.width / 15, Screen.height / 9), ">") && pageNumber < 4) {
			pageNumber++;
			GetComponent<AudioSource>().Play();
		}
		GUI.DrawTexture(new Rect(Screen.width / 40, Screen.height / 2.6f, Screen.width / 15, Screen.height / 9), hoverarrowleft);
		// This mirrors the forward arrow: on page 1 the < button is skipped, and the page never
		// drops below 1.
		if (pageNumber != 1 && GUI.Button(new Rect(Screen.width / 40, Screen.height / 2.6f, Screen.width / 15, Screen.height / 9), "<") && pageNumber > 1) {
			pageNumber--;
			GetComponent<AudioSource>().Play();
		}
		myGUI.button.fontSize = Screen.width / 60;
		// Quit calls Application.Quit right after Play instead of waiting for the sound as the
		// scene loads do. In the editor Application.Quit has no effect.
		if (GUI.Button(new Rect(Screen.width / 80, Screen.height / 1.2f, Screen.width / 10, Screen.height / 7), languageArray[0])) {
			GetComponent<AudioSource>().Play();
			Application.Quit();
		}
		// Settings and Credits only change sceneName, so the switch happens on the next GUI pass
		// without a scene load.
		if (GUI.Button(new Rect(Screen.width / 1.43f, Screen.height / 1.2f, Screen.width / 7, Screen.height / 7), languageArray[2])) {
			sceneName = "Settings";
			GetComponent<AudioSource>().Play();
		}
		if (GUI.Button(new Rect(Screen.width / 1.18f, Screen.height / 1.2f, Screen.width / 7, Screen.height / 7), languageArray[1])) {
			sceneName = "Credits";
			GetComponent<AudioSource>().Play();
		}
		// The map buttons and score labels use the second skin. Its font sizes are set again on
		// every pass, which also undoes any change the pack dialog makes to GUI.skin.button at the
		// end of this method.
		GUI.skin = myGUI2;
		myGUI2.label.fontSize = Screen.width / 40;
		myGUI2.button.fontSize = Screen.width / 18;
		// Each page has two rows of four slots: x at Screen.width / 8, / 3.1, / 1.92 and / 1.39,
		// and y at Screen.height / 6 for the top row and Screen.height / 2 for the bottom row.
		// Each score label sits below its button.
		if (pageNumber == 1) {
			// The map labelled 1 (mapNumber 0) has no requirement. The chosen map reaches the next
			// scene through the mapNumber field of the object found by the name
			// "PlayerDataManager", and scene 3 loads once the sound ends.
			if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "1")) {
				GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 0;
				sceneNumber = 3;
				buttonPressed = true;
				GetComponent<AudioSource>().Play();
			}
			// This label re-reads PlayerPrefs on every pass, so it can show a newer score than the
			// mapScores snapshot used for unlocking.
			GUI.Label(new Rect(Screen.width / 7.4f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("0")).ToString());
			// Sums mapScores[0] only and needs no purchase. The test !(tempScore < needScore)
			// means a sum of exactly 50000 opens the map; 49999 sets needPoints and shows a
			// shortfall of 1.
			if (GUI.Button(new Rect(Screen.width / 3.1f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "2")) {
				tempScore = 0;
				needScore = 50000;
				i = 0;
				for (; i < 1; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore)) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 1;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 2.97f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("1")).ToString());
			// From the map labelled 3 to the one labelled 6, the test !(tempScore <= needScore)
			// requires the sum to exceed the requirement. Here mapScores[0] + mapScores[1] must be
			// above 100000, so 60000 + 40001 opens the map.
			if (GUI.Button(new Rect(Screen.width / 1.92f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "3")) {
				tempScore = 0;
				needScore = 100000;
				i = 0;
				for (; i < 2; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore <= needScore)) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 2;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					needPoints = true;
				}
			}
			GUI.Label(new Rect(Screen.width / 1.87f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("2")).ToString());
			// Sums maps 0 to 2 against 150000. For example 60000 + 50000 + 45000 = 155000 exceeds
			// it and opens the map.
			if (GUI.Button(new Rect(Screen.width / 1.39f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "4")) {
				tempScore = 0;
				needScore = 150000;
				i = 0;
				for (; i < 3; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore <= needScore)) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 3;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					needPoints = true;
				}
			}
			GUI.Label(new Rect(Screen.width / 1.37f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("3")).ToString());
			// Sums maps 0 to 3 against 200000. Scores of 60000, 50000, 40000 and 40000 total
			// 190000, so needPoints is set and the message reports 10000 missing.
			if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "5")) {
				tempScore = 0;
				needScore = 200000;
				i = 0;
				for (; i < 4; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore <= needScore)) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 4;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					needPoints = true;
				}
			}
			GUI.Label(new Rect(Screen.width / 7.4f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("4")).ToString());
			// The last map on page 1 that needs no purchase: the sum of maps 0 to 4 must exceed
			// 250000.
			if (GUI.Button(new Rect(Screen.width / 3.1f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "6")) {
				tempScore = 0;
				needScore = 250000;
				i = 0;
				for (; i < 5; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore <= needScore)) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 5;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					needPoints = true;
				}
			}
			GUI.Label(new Rect(Screen.width / 2.97f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("5")).ToString());
			// From here on both conditions apply: the sum must be at least needScore and the pack
			// must be purchased. If the sum is short, needPoints starts the shortfall message. If
			// the sum suffices but purchased is false, needPack opens the purchase dialog instead.
			if (GUI.Button(new Rect(Screen.width / 1.92f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "7")) {
				tempScore = 0;
				needScore = 300000;
				i = 0;
				for (; i < 6; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 6;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.87f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("6")).ToString());
			// Sums the seven earlier maps against 350000; with enough points but no pack, this
			// falls through to needPack.
			if (GUI.Button(new Rect(Screen.width / 1.39f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "8")) {
				tempScore = 0;
				needScore = 350000;
				i = 0;
				for (; i < 7; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 7;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.37f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("7")).ToString());
		}
		else if (pageNumber == 2) {
			// Page 2 reuses page 1's slot positions for the maps labelled 9 to 16 (mapNumber 8 to
			// 15). The requirement keeps rising by 50000 per map, 400000 here from the first eight
			// scores.
			if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "9")) {
				tempScore = 0;
				needScore = 400000;
				i = 0;
				for (; i < 8; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 8;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 7.4f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("8")).ToString());
			// Sums nine earlier scores against 450000, with the same purchase rule as the map
			// labelled 7.
			if (GUI.Button(new Rect(Screen.width / 3.1f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "10")) {
				tempScore = 0;
				needScore = 450000;
				i = 0;
				for (; i < 9; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 9;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 2.97f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("9")).ToString());
			// Sums ten earlier scores against 500000, an average of 50000 per earlier map.
			if (GUI.Button(new Rect(Screen.width / 1.92f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "11")) {
				tempScore = 0;
				needScore = 500000;
				i = 0;
				for (; i < 10; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 10;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.87f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("10")).ToString());
			if (GUI.Button(new Rect(Screen.width / 1.39f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "12")) {
				tempScore = 0;
				needScore = 550000;
				i = 0;
				for (; i < 11; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 11;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.37f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("11")).ToString());
			// This is the first slot of page 2's lower row. It sums twelve earlier scores against
			// 600000.
			if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "13")) {
				tempScore = 0;
				needScore = 600000;
				i = 0;
				for (; i < 12; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 12;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 7.4f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("12")).ToString());
			if (GUI.Button(new Rect(Screen.width / 3.1f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "14")) {
				tempScore = 0;
				needScore = 650000;
				i = 0;
				for (; i < 13; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 13;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 2.97f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("13")).ToString());
			if (GUI.Button(new Rect(Screen.width / 1.92f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "15")) {
				tempScore = 0;
				needScore = 700000;
				i = 0;
				for (; i < 14; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 14;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.87f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("14")).ToString());
			// The last map on page 2 sums fifteen earlier scores against 750000.
			if (GUI.Button(new Rect(Screen.width / 1.39f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "16")) {
				tempScore = 0;
				needScore = 750000;
				i = 0;
				for (; i < 15; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 15;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.37f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("15")).ToString());
		}
		else if (pageNumber == 3) {
			// Page 3 holds the maps labelled 17 to 24. This one sums sixteen earlier scores
			// against 800000.
			if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "17")) {
				tempScore = 0;
				needScore = 800000;
				i = 0;
				for (; i < 16; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore)&& purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 16;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 7.4f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("16")).ToString());
			if (GUI.Button(new Rect(Screen.width / 3.1f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "18")) {
				tempScore = 0;
				needScore = 850000;
				i = 0;
				for (; i < 17; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 17;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 2.97f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("17")).ToString());
			if (GUI.Button(new Rect(Screen.width / 1.92f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "19")) {
				tempScore = 0;
				needScore = 900000;
				i = 0;
				for (; i < 18; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 18;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.87f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("18")).ToString());
			if (GUI.Button(new Rect(Screen.width / 1.39f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "20")) {
				tempScore = 0;
				needScore = 950000;
				i = 0;
				for (; i < 19; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 19;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.37f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("19")).ToString());
			// Sums the first twenty scores against 1000000, so averaging exactly 50000 per earlier
			// map is just enough when the pack is owned.
			if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "21")) {
				tempScore = 0;
				needScore = 1000000;
				i = 0;
				for (; i < 20; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 20;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 7.4f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("20")).ToString());
			if (GUI.Button(new Rect(Screen.width / 3.1f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "22")) {
				tempScore = 0;
				needScore = 1050000;
				i = 0;
				for (; i < 21; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 21;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 2.97f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("21")).ToString());
			if (GUI.Button(new Rect(Screen.width / 1.92f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "23")) {
				tempScore = 0;
				needScore = 1100000;
				i = 0;
				for (; i < 22; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 22;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.87f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("22")).ToString());
			if (GUI.Button(new Rect(Screen.width / 1.39f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "24")) {
				tempScore = 0;
				needScore = 1150000;
				i = 0;
				for (; i < 23; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 23;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.37f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("23")).ToString());
		}
		else if (pageNumber == 4) {
			// Page 4 holds the maps labelled 25 to 32. This one sums twenty-four earlier scores
			// against 1200000.
			if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "25")) {
				tempScore = 0;
				needScore = 1200000;
				i = 0;
				for (; i < 24; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 24;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 7.4f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("24")).ToString());
			if (GUI.Button(new Rect(Screen.width / 3.1f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "26")) {
				tempScore = 0;
				needScore = 1250000;
				i = 0;
				for (; i < 25; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 25;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 2.97f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("25")).ToString());
			if (GUI.Button(new Rect(Screen.width / 1.92f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "27")) {
				tempScore = 0;
				needScore = 1300000;
				i = 0;
				for (; i < 26; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 26;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.87f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("26")).ToString());
			if (GUI.Button(new Rect(Screen.width / 1.39f, Screen.height / 6, Screen.width / 8, Screen.height / 4.8f), "28")) {
				tempScore = 0;
				needScore = 1350000;
				i = 0;
				for (; i < 27; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 27;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.37f, Screen.height / 2.75f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("27")).ToString());
			if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "29")) {
				tempScore = 0;
				needScore = 1400000;
				i = 0;
				for (; i < 28; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 28;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 7.4f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("28")).ToString());
			if (GUI.Button(new Rect(Screen.width / 3.1f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "30")) {
				tempScore = 0;
				needScore = 1450000;
				i = 0;
				for (; i < 29; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 29;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 2.97f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("29")).ToString());
			if (GUI.Button(new Rect(Screen.width / 1.92f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "31")) {
				tempScore = 0;
				needScore = 1500000;
				i = 0;
				for (; i < 30; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 30;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.87f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("30")).ToString());
			// The last map, mapNumber 31, sums thirty-one earlier scores against 1550000. Its loop
			// reads mapScores[30], so mapScores needs at least 31 entries for this click.
			if (GUI.Button(new Rect(Screen.width / 1.39f, Screen.height / 2, Screen.width / 8, Screen.height / 4.8f), "32")) {
				tempScore = 0;
				needScore = 1550000;
				i = 0;
				for (; i < 31; i++) {
					tempScore += mapScores[i];
				}
				if (!(tempScore < needScore) && purchased) {
					GameObject.Find("PlayerDataManager").GetComponent<PlayerDataManagerScript>().mapNumber = 31;
					sceneNumber = 3;
					buttonPressed = true;
					GetComponent<AudioSource>().Play();
				} else {
					if (!(tempScore >= needScore)) {
						needPoints = true;
					} else {
						if (!(tempScore < needScore) && !purchased) {
							needPack = true;
						}
					}
				}
			}
			GUI.Label(new Rect(Screen.width / 1.37f, Screen.height / 1.43f, Screen.width / 10, Screen.height / 10), (PlayerPrefs.GetInt("31")).ToString());
		}
		// The shortfall message stays up for about 5 seconds. time advances once a frame, on the repaint
		// event, while the message is shown, and both values are reset as soon as the 5 seconds run out.
		if (needPoints && !(time >= 5)) {
			if (Event.current.type == EventType.Repaint) time += Time.deltaTime;
			GUI.DrawTexture(new Rect(Screen.width / 1.9f, Screen.height / 70, Screen.width / 2.5f, Screen.height / 7), panel1);
			// needScore - tempScore is the shortfall. With needScore 200000 and a sum of 190000,
			// the English label reads "NEED 10000 MORE POINTS". Both values come from the last
			// click.
			GUI.Label(new Rect(Screen.width / 1.8f, Screen.height / 50, Screen.width / 3, Screen.height / 8), languageArray[11] + " " + (needScore - tempScore).ToString() + " " + languageArray[12]);
		}
		else {
			// While no message is pending this branch runs on each pass and keeps time at 0, so a
			// new message gets its full duration. A click during an active message does not
			// restart the count.
			needPoints = false;
			time = 0;
		}
		// The dialog is drawn last so that it appears over the map grid. It stays open across
		// passes until one of its two buttons clears needPack.
		if (RuntimeServices.ToBool(needPack)) {
			GUI.DrawTexture(new Rect(Screen.width / 70, Screen.height / 6.5f, Screen.width / 1, Screen.height / 1.5f), panel1);
			GUI.Label(new Rect(Screen.width / 3.7f, Screen.height / 6, Screen.width / 2, Screen.height / 4), "PLEASE BUY 'MAP PACK' TO CONTINUE. 'MAP PACK' IS ONLY FOR 1 $ AND INCLUDES 26 ADDITIONAL MAPS!");
			// GUI.skin is myGUI2 at this point, so these font size changes are written into that
			// skin.
			GUI.skin.button.fontSize = Screen.width / 50;
			// Buying requests the same scene index as the store button and closes the dialog. The
			// load itself happens in Update once the click sound ends.
			if (GUI.Button(new Rect(Screen.width / 2.55f, Screen.height / 2.6f, Screen.width / 4, Screen.height / 5), "BUY MAP PACK NOW!")) {
				sceneNumber = 4;
				buttonPressed = true;
				GetComponent<AudioSource>().Play();
				needPack = false;
			}
			GUI.skin.button.fontSize = Screen.width / 60;
			// NOT NOW only closes the dialog: the map stays locked and purchased is unchanged, so
			// clicking the map again reopens the dialog.
			if (GUI.Button(new Rect(Screen.width / 2.2f, Screen.height / 1.7f, Screen.width / 8, Screen.height / 10), "NOT NOW")) {
				GetComponent<AudioSource>().Play();
				needPack = false;
			}
		}
	}
}
