/*
 * Runs a title menu and in-game overlays as a string state machine on the static gameState, which
 * OnGUI switches on for every GUI event. The PlayerPrefs key "play" carries the wanted state
 * across scene reloads: Restart saves "GameOn" and reloads, Start resets gameState to "Idle", and
 * the Idle case reads the key and jumps back into play. States toggle the player's movement, gun
 * and health components, MyObjs visibility and Time.timeScale, while flags a, b and adsbool limit
 * each interstitial call to one per entry.
 */
using UnityEngine;
using ChartboostSDK;

public class Titlescreen : MonoBehaviour {
public GameObject[] MyObjs;
	public GameObject player;
	public GameObject timelimit;
	/// <summary>
	/// Static, so it survives scene reloads; only Resume and the quit dialog's No set it back to
	/// false.
	/// </summary>
	public static bool adsbool;

	//-----images-----
	public Texture2D title;

	//-----buttons-----
	public GUIStyle playBtn;
	public GUIStyle moreBtn;
	public GUIStyle shareBtn;
	public GUIStyle soundBtn;
	public GUIStyle YesBtn;
	public GUIStyle NoBtn;
	
	//-----Sounds-----
	public static bool soundCheck;
	public AudioClip selectSound;
	
	//-----states-----
	public static string gameState = "Idle";
	
	//-----levels-----
	public int level;
	
	//-----pausegui_elements-----
	public GUIStyle PauseBtn;
	public GUIStyle MainMenuBtn;
	public GUIStyle ResumeBtn;
	public GUIStyle RestartBtn;
	
	public Texture2D PauseDialogueBox;
	public Texture2D GameOverDialogueBox;
	public Texture2D GameCompleteDialogueBox;
	public Texture2D QuitDialogueBox;
	public GameObject[] enemies;
	
	/// <summary>
	/// Set in Start and cleared after the Idle interstitial, so that one fires once per scene load.
	/// </summary>
	public bool a;
	public bool b;
	
	int quitt;
	
	/// <summary>
	/// Runs on every scene load, including Restart and Main Menu reloads, so the scene always
	/// starts at Idle with music on.
	/// </summary>
	void Start () {

		gameState = "Idle";
		soundCheck = true;
		audio.Play();
		a = true;
		b = true;
	}

	void Update () {
	    // GetKey holds true every frame Escape stays down; resetting "play" makes the next launch
	    // open on the menu.
	    if(Input.GetKey(KeyCode.Escape))
		{
			gameState = "GameQuit";
			PlayerPrefs.SetString("play", "Idle");
		}
	}
	
	void OnGUI()
	{
		GUI.depth = 1;
		
		switch(gameState)
		{
			case "Idle":
			// This pass also runs on a restart before the key redirects to GameOn, so the ad pair
			// fires then too.
			if(a)
			{
				HZInterstitialAd.fetch("default");
				HZInterstitialAd.show("default");
				a = false;
			}
			// OnGUI runs for each GUI event, several per frame, so while Idle these resets repeat:
			// the player is frozen at spawn, the timer is 200, and the enemy count equals the
			// enemies array length.
			player.gameObject.GetComponent<FPSInputController>().enabled = false;
			player.gameObject.GetComponent<GunHanddle>().enabled = false;
			player.gameObject.GetComponent<PlayerHealth>().enabled = false;
			player.transform.position = new Vector3(322.537f, 81.665f,313.268f);
			OnGuiofLevels.timeLimit = 200;
			DummyTarget.countforEnemy = enemies.Length;
			// A first launch with no saved key reads the default and shows the menu; any other
			// saved value becomes the state on the next event.
			if(PlayerPrefs.GetString("play", "Idle")=="Idle")
				{
			for(int i=0;i<MyObjs.Length;i++)
			{
				MyObjs[i].SetActive(false);
			}
			//---------Background Image-------------
			GUI.DrawTexture(new Rect(Screen.width*0.035f,Screen.height*0.1f,Screen.width*0.55f,Screen.height*0.35f),title);
		
			//---------Play BUTTON-------------
				if(GUI.Button(new Rect(Screen.width * 0.05f,Screen.height * 0.45f,Screen.width * 0.35f,Screen.height * 0.2f),"",playBtn))
					{
						// Buttons are sized by screen fraction: on 1920x1080, Play spans x 96 to
						// 768 and y 486 to 702.
						gameState = "GameOn";
						audio.PlayOneShot(selectSound);
						
					}
			
				//---------More BUTTON-------------
				if(GUI.Button(new Rect(Screen.width * 0.05f,Screen.height * 0.65f,Screen.width * 0.35f,Screen.height * 0.2f),"",moreBtn))
					{
					
						Application.OpenURL("https://play.google.com/store/apps/developer?id=SelbeZa");
						audio.PlayOneShot(selectSound);
					}
			
				//---------sound BUTTON-------------
					if(GUI.Button(new Rect(Screen.width * 0.75f,Screen.height * 0.05f,Screen.width * 0.15f, Screen.height * 0.15f),"",soundBtn))
					{
						// The button face swaps between the sound_off and sound_on textures from
						// Resources to match soundCheck.
						if(soundCheck)
						{
							soundCheck = false;
							audio.Pause();
							soundBtn.normal.background = (Texture2D)Resources.Load("sound_off");
						}else{
							soundCheck = true;
							audio.Play();
							soundBtn.normal.background = (Texture2D)Resources.Load("sound_on");
						}
					}
			}
			else
			{
				gameState = PlayerPrefs.GetString("play");
			}
			break;
			
			case "GameOn":
			// Re-applied on every event; PlayerHealth is re-enabled here though only Idle disables
			// it.
			Time.timeScale = 1;
			for(int i=0;i<MyObjs.Length;i++)
			{
				MyObjs[i].SetActive(true);
			}
			player.gameObject.GetComponent<FPSInputController>().enabled = true;
			player.gameObject.GetComponent<GunHanddle>().enabled = true;
			player.gameObject.GetComponent<PlayerHealth>().enabled = true;
			//-----Pause BUTTON-----
				if(GUI.Button(new Rect(Screen.width * 0.85f,Screen.height * 0.05f,Screen.width * 0.1f, Screen.height * 0.1f),"",PauseBtn))
				{
					gameState = "PauseGame";
					audio.PlayOneShot(selectSound);
					// Re-arms the pause interstitial, so each pause shows it once.
					b = true;
				}
			break;
			
			case "PauseGame":
			if(b)
			{
				HZInterstitialAd.fetch("default");
				HZInterstitialAd.show("default");
				print("ads will show here ");
				b = false;
			}
			// OnGUI keeps running at timeScale 0, so the dialog buttons still respond while play
			// is frozen.
			Time.timeScale = 0;
			for(int i=0;i<MyObjs.Length;i++)
			{
				MyObjs[i].SetActive(false);
			}
			player.gameObject.GetComponent<FPSInputController>().enabled = false;
			player.gameObject.GetComponent<GunHanddle>().enabled = false;
			
			GUI.DrawTexture(new Rect(10,10,Screen.width-20,Screen.height-20),PauseDialogueBox);		//-------Background

					//-----MainMenu BUTTON-----
			if(GUI.Button(new Rect(Screen.width * 0.6f,Screen.height * 0.45f,Screen.width * 0.2f, Screen.height * 0.2f),"",MainMenuBtn))
				{
					gameState = "Idle";
					audio.PlayOneShot(selectSound);
					OnGuiofLevels.timeLimit = 200;
					DummyTarget.countforEnemy = enemies.Length;
					
					// Saving "Idle" before the reload makes the fresh scene stop at the title
					// menu.
					PlayerPrefs.SetString("play","Idle");
					quitt = 2;
					Application.LoadLevel(Application.loadedLevel);
				}
					//-----Restart BUTTON-----
			if(GUI.Button(new Rect(Screen.width * 0.4f,Screen.height * 0.45f,Screen.width * 0.2f, Screen.height * 0.2f),"",RestartBtn))
				{
					
					gameState = "GameOn";
					player.transform.position = new Vector3(322.537f, 81.665f,313.268f);
					audio.PlayOneShot(selectSound);
					OnGuiofLevels.timeLimit = 200;
					DummyTarget.countforEnemy = enemies.Length;
					// Saving "GameOn" makes the reloaded scene skip the menu; the fresh Idle pass
					// then resets position and counters again.
					PlayerPrefs.SetString("play","GameOn");
					Application.LoadLevel(Application.loadedLevel);
					quitt = 2;
				}
					//-----Resume BUTTON-----
			if(GUI.Button(new Rect(Screen.width * 0.2f,Screen.height * 0.45f,Screen.width * 0.2f, Screen.height * 0.2f),"",ResumeBtn))
				{
					// Resumes in the same scene without reloading; clearing adsbool re-arms the
					// GameOver interstitial.
					gameState = "GameOn";
					Time.timeScale = 1;
					audio.PlayOneShot(selectSound);
					adsbool = false;
				}
			break;
			
			case "GameOver":
			
			// No code in this class enters GameOver or GameComplete; gameState is public static.
			// Because adsbool survives the Restart reload, a second GameOver shows no interstitial
			// until Resume or No clears it.
			if(adsbool==false)
			{
				HZInterstitialAd.fetch("default");
				HZInterstitialAd.show("default");
				adsbool = true;
			}
			Time.timeScale = 0;
			player.gameObject.GetComponent<FPSInputController>().enabled = false;
			player.gameObject.GetComponent<GunHanddle>().enabled = false;
			GUI.DrawTexture(new Rect(10,10,Screen.width-20,Screen.height-20),GameOverDialogueBox);		//-------Background

					//-----MainMenu BUTTON-----
			if(GUI.Button(new Rect(Screen.width * 0.6f,Screen.height * 0.45f,Screen.width * 0.2f, Screen.height * 0.2f),"",MainMenuBtn))
				{
					gameState = "Idle";
					audio.PlayOneShot(selectSound);
					OnGuiofLevels.timeLimit = 200;
					DummyTarget.countforEnemy = enemies.Length;
					PlayerPrefs.SetString("play","Idle");
					Application.LoadLevel(Application.loadedLevel);
					quitt = 2;
				}
					//-----Restart BUTTON-----
			if(GUI.Button(new Rect(Screen.width * 0.2f,Screen.height * 0.45f,Screen.width * 0.2f, Screen.height * 0.2f),"",RestartBtn))
				{
					gameState = "GameOn";
					player.transform.position = new Vector3(322.537f, 81.665f,313.268f);
					audio.PlayOneShot(selectSound);
					OnGuiofLevels.timeLimit = 200;
					DummyTarget.countforEnemy = enemies.Length;
					 PlayerPrefs.SetString("play","GameOn");
					Application.LoadLevel(Application.loadedLevel);
					quitt = 2;
				}
			break;
			
			case "GameComplete":
			// Only marks adsbool as spent; no interstitial is requested here.
			if(adsbool==false)
			{
				adsbool = true;
			}
			Time.timeScale = 0;
			player.gameObject.GetComponent<FPSInputController>().enabled = false;
			player.gameObject.GetComponent<GunHanddle>().enabled = false;
			GUI.DrawTexture(new Rect(10,10,Screen.width-20,Screen.height-20),GameCompleteDialogueBox);		//-------Background

					//-----MainMenu BUTTON-----
			if(GUI.Button(new Rect(Screen.width * 0.6f,Screen.height * 0.45f,Screen.width * 0.2f, Screen.height * 0.2f),"",MainMenuBtn))
				{
					gameState = "Idle";
					audio.PlayOneShot(selectSound);
					OnGuiofLevels.timeLimit = 200;
					DummyTarget.countforEnemy = enemies.Length;
					PlayerPrefs.SetString("play","Idle");
					// Loads build index 0, unlike the other Main Menu buttons, which reload the
					// current scene.
					Application.LoadLevel(0);
				}
					//-----Restart BUTTON-----
			if(GUI.Button(new Rect(Screen.width * 0.2f,Screen.height * 0.45f,Screen.width * 0.2f, Screen.height * 0.2f),"",RestartBtn))
				{
					
					gameState = "GameOn";
					player.transform.position = new Vector3(322.537f, 81.665f,313.268f);
					audio.PlayOneShot(selectSound);
					OnGuiofLevels.timeLimit = 200;
					DummyTarget.countforEnemy = enemies.Length;
					 PlayerPrefs.SetString("play","GameOn");
					Application.LoadLevel(Application.loadedLevel);
					quitt = 2;
				}
				break;
				
			case "GameQuit":
			// Only time is frozen; player components and MyObjs stay as they were, and No always
			// resumes into GameOn, even if Escape was pressed on the title menu.
			Time.timeScale = 0;
			GUI.DrawTexture(new Rect(10,10,Screen.width-20,Screen.height-20),QuitDialogueBox);		//-------Background
			if(GUI.Button(new Rect(Screen.width * 0.2f,Screen.height * 0.45f,Screen.width * 0.2f, Screen.height * 0.2f),"",YesBtn))
				{
					quitt = 1;
					Application.Quit();
				}
					//-----No BUTTON-----
			if(GUI.Button(new Rect(Screen.width * 0.6f,Screen.height * 0.45f,Screen.width * 0.2f, Screen.height * 0.2f),"",NoBtn))
				{
					gameState = "GameOn";
					Time.timeScale = 1;
					audio.PlayOneShot(selectSound);
					adsbool = false;
				}
				break;
				
				default:
				// Any unrecognized state string falls back to Idle.
				gameState = "Idle";
				break;
			
		}
	}
}
