/*
 * Runs a timed, wave-based round and draws its immediate-mode HUD and overlay screens. Awake and
 * Start reset the per-round PlayerPrefs keys, load textures from Resources and cache the five Wave
 * objects before WaveReset(1) sets up the first wave. After a five-second lead-in counted in
 * OnGUI, Update runs the countdown and raises isNextwaypoint or isGameOver from the score or the
 * clock. OnGUI then draws the matching overlay, whose buttons call WaveReset for the next wave or
 * reload a scene. The static flags are shared across the class, and the PlayerPrefs keys
 * "CurrentScore" and "WavePoints" carry the score and the wave number.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {
	/// <summary>
	/// Set from the loaded scene name in Start. WaveReset and the level-complete Next button branch
	/// on it.
	/// </summary>
	public static string levelName = string.Empty;
	
	/// <summary>
	/// Shown as the left side of the Bird/TotalBirds counter on the HUD. WaveReset sets it back to
	/// 0 at each wave switch.
	/// </summary>
	public static int Bird;
	public static int TotalBirds;
	/// <summary>
	/// These four flags stop Update's countdown and choose which overlay OnGUI draws. Start clears
	/// all of them because static fields keep their values across a scene reload.
	/// </summary>
	public static bool isPause;
	public static bool isGameOver;
	public static bool isLevelComplete;
	public static bool isNextwaypoint;

	/// <summary>
	/// Stays false during the lead-in counted down from startTime in OnGUI. Update and the HUD do
	/// nothing until it turns true.
	/// </summary>
	private bool isStart;
	/// <summary>
	/// Found by name in Start. After WaveReset at most one of these five objects is active.
	/// </summary>
	private GameObject wavePoint1;
	private GameObject wavePoint2;
	private GameObject wavePoint3;
	private GameObject wavePoint4;
	private GameObject wavePoint5;
	private Texture2D Pauselogo;
	private Texture2D transparentBG;
	private Texture2D pauseDB;
	private Texture2D GameOverDB;
	private Texture2D LevelCompleteDB;
	private Texture2D MissionCompleteDB;
	private Texture2D texResume;
	private Texture2D ButtonStand2;
	private Texture2D ButtonStand3;
	private Texture2D texRestart;
	private Texture2D texMainMenu;
	private Texture2D next;


	/// <summary>
	/// Chooses which interstitial the next game over shows, and flips after each one. Start sets it
	/// to false, so the first game over after a scene load calls ShowInterstitial.
	/// </summary>
	public bool showAdmobNext;
	private Texture2D ScoreBG;
	private Texture2D TargetIcon;
	private Texture2D ScoreIcon;
	private Texture2D WavepointIcon;
	private Texture2D ClockIcon;
	public static bool showNextWave;
	public static bool showHeadShoot;
	public static bool showFinalWave;
	private Texture2D texNextWave;
	private Texture2D texFinalWave;

	public GUISkin guiSkin;
	
	private float temp = 0;
	/// <summary>
	/// PauseStrt holds Time.time when the latest pause began, and PauseEnd keeps a running total of
	/// paused seconds. For example, pausing at 10 and resuming at 13 with PauseEnd 0 leaves
	/// PauseEnd at 3.
	/// </summary>
	private float PauseStrt;
	private float PauseEnd;
	private Texture2D texGameOver;
	
	public static int hitted;
	
	private int total;
	
	float displayMinutes;
	float displaySeconds;
	float roundedRestSeconds;
	
	/// <summary>
	/// Seconds of lead-in before isStart turns true. TotalTime is the wave clock, and WaveReset(1)
	/// overwrites its initial 10 with 50.
	/// </summary>
	float startTime = 5.0f;
	float TotalTime = 10.0f;
 
    void Awake()
    {
       // Resets the per-round keys before any Start runs. The first WaveReset(1) then sees
       // WavePoints 1, and the TotalCash comparison starts from a score of 0.
       PlayerPrefs.SetInt("WavePoints", 1);
       PlayerPrefs.SetInt("CurrentScore", 0);
       PlayerPrefs.Save();
       // Only the exact strings "enabled" and "muted" change the listener here, and any other
       // value leaves it as it was. Start, by contrast, pauses audio for anything but "enabled".
       if (PlayerPrefs.GetString("Sound") == "enabled") 
               {
                   AudioListener.pause = false;
               }
       if (PlayerPrefs.GetString("Sound") == "muted") 
               {
                  AudioListener.pause = true;
               }
               
    }

	void Start () 
  	{
  	showAdmobNext = false;
  		AdsManager.ShowBanner();
		if (PlayerPrefs.GetString("Sound") == "enabled") 
        	{
            	AudioListener.pause = false;
        	}
        else
        	AudioListener.pause = true;
        
           
		isPause = false;
		isGameOver = false;
		isLevelComplete = false;
		isNextwaypoint = false;
		isStart = false;
		Time.timeScale = 1;
		
		// Scales the text with the smaller screen side. Every label and button below is drawn with
		// this style.
		guiSkin.customStyles[0].fontSize = GetFontSize(36);
  		guiSkin.customStyles[0].normal.textColor = Color.white;
		
		ButtonStand2 = Resources.Load("Stand2") as Texture2D;
		ButtonStand3 = Resources.Load("Stand3") as Texture2D;
		
		Pauselogo = Resources.Load("HUD/Bt_Pause") as Texture2D;
		transparentBG = Resources.Load("Semi-Transparent Black") as Texture2D;
		pauseDB = Resources.Load("HUD/Game-Paused") as Texture2D;
		GameOverDB = Resources.Load("HUD/game-Over") as Texture2D;
		LevelCompleteDB = Resources.Load("HUD/Level Compelete") as Texture2D;
		MissionCompleteDB = Resources.Load("HUD/Mission Compelete") as Texture2D;
		texResume = Resources.Load("HUD/resume") as Texture2D;
		texRestart = Resources.Load("HUD/retry") as Texture2D;
		texMainMenu = Resources.Load("HUD/menu") as Texture2D;
		next = Resources.Load("HUD/Next") as Texture2D;
	

		
		ScoreBG = Resources.Load("BackBoard") as Texture2D;		
		TargetIcon = Resources.Load("HUD/Bird") as Texture2D;
		ClockIcon = Resources.Load("HUD/Time") as Texture2D;
		ScoreIcon = Resources.Load("HUD/Scorebg") as Texture2D;
		WavepointIcon = Resources.Load("HUD/Target") as Texture2D;
		
		texNextWave = Resources.Load("HUD/NewWaves") as Texture2D;
		texFinalWave = Resources.Load("HUD/FinalWave") as Texture2D;
	

		// GameObject.Find returns only active objects, so all five Wave objects must be active
		// when the scene loads. WaveReset deactivates them only after these references are cached.
		wavePoint1 = GameObject.Find("Wave1");
		wavePoint2 = GameObject.Find("Wave2");
		wavePoint3 = GameObject.Find("Wave3");
		wavePoint4 = GameObject.Find("Wave4");
		wavePoint5 = GameObject.Find("Wave5");
		
		levelName = Application.loadedLevelName;
		
		// Sets the first wave's clock, bird count and start pose. WaveReset(1) does not raise
		// WavePoints, which Awake already set to 1.
		WaveReset(1);
		
		showNextWave = false;
		showHeadShoot = false;
		showFinalWave = false;
	}
	
	void Update()
	{
		if (isStart)
		{
			// The clock stops while any overlay is up, so a pause or a wave-complete screen keeps
			// the remaining time.
			if(!isPause && !isGameOver && !isLevelComplete && !isNextwaypoint)
			{
				if(isPause == false)
				{
					TotalTime -= Time.deltaTime;
					
					
					// Rounded up so the display reads 1 until the clock actually reaches zero. For
					// example, TotalTime 59.2 gives 60, shown as 01:00, and 0.3 gives 1, shown as
					// 00:01.
					roundedRestSeconds = Mathf.CeilToInt(TotalTime);
					
					if(roundedRestSeconds > 0)
					{
						displaySeconds = roundedRestSeconds%60;
						displayMinutes = (int)(roundedRestSeconds/60);
					}
				
					//TIME END
					else
					if(roundedRestSeconds <= 0 && isPause == false )
					{
				
					// Time.timeScale is set to 0 below; Start sets it back to 1 when a level
					// is loaded again from the game-over buttons.
					isGameOver = true;
						if(showAdmobNext)
						{
							AdsManager.ShowAdmobInterstitial();
						    showAdmobNext = !showAdmobNext;
						
						}
				else
				{
						AdsManager.ShowInterstitial();
						showAdmobNext = !showAdmobNext;
						
						}
					displaySeconds = 0;
					displayMinutes = 0;
					Time.timeScale = 0;
					}
					
				}
				}
				
				
				//Pauses game when ESC key is pressed
				if(Input.GetKeyUp(KeyCode.Escape) && isGameOver == false)
				{
					// Escape also works during the wave-complete and level-complete screens, and
					// only game over blocks it. Resuming adds the paused span to PauseEnd in the
					// same way as the Resume button.
					isPause = !isPause;
					if(isPause)
					{
						PauseStrt = Time.time;
					}
					if (isPause == false)
					{
						isPause = false;
						PauseEnd = Time.time - PauseStrt + PauseEnd;
					}
				}
			
			//if score passes the current wave's threshold then move to next waypoint
			if(PlayerPrefs.GetInt("CurrentScore") > 5 && PlayerPrefs.GetInt("WavePoints") == 1)
			{
				// The thresholds are on the running score: above 5 in wave 1, above 20 in wave 2,
				// above 40 in wave 3 and above 65 in wave 4. This method has no check for wave 5.
				// The checks run every frame, so the flag stays raised until Next advances
				// WavePoints.
				isNextwaypoint = true;
			}
			if(PlayerPrefs.GetInt("CurrentScore") > 20 && PlayerPrefs.GetInt("WavePoints") == 2)
			{
				isNextwaypoint = true;
			}
			if(PlayerPrefs.GetInt("CurrentScore") > 40 && PlayerPrefs.GetInt("WavePoints") == 3)
			{
				isNextwaypoint = true;
			}
			
			
			if(PlayerPrefs.GetInt("CurrentScore") > 65 && PlayerPrefs.GetInt("WavePoints") == 4)
			{
				isNextwaypoint = true;
			}
		}
	}
	
	/// <summary>
	/// Switches to the given wave. It zeroes Bird, activates only that wave's object, sets
	/// TotalTime and TotalBirds, and moves this object to the wave's start pose. Waves 1 and 2 have
	/// a pose per level, while waves 3 to 5 share one. A value outside 1 to 5 leaves every wave
	/// object inactive and the clock unchanged.
	/// </summary>
	private void WaveReset(int wave)
	{
		Bird = 0;
		wavePoint1.SetActive(false);
		wavePoint2.SetActive(false);
		wavePoint3.SetActive(false);
		wavePoint4.SetActive(false);
		wavePoint5.SetActive(false);
		
		if (wave == 1) {
			TotalTime = 50;
			TotalBirds = 2;
			wavePoint1.SetActive (true);
			// For a level name other than these four, waves 1 and 2 keep the current position. The
			// Duck branch here also keeps the current rotation.
			if (levelName == "Duck")
			{
				print ("duck");
				transform.position = new Vector3(161.8f, 26.43f, 274.97f);
			}
			else if(levelName == "Pigeon")
			{
				transform.position = new Vector3(156f, 22, 274);
				transform.eulerAngles = new Vector3(0, -10,0);
			}
			else if(levelName == "Seagull")
			{
				transform.position = new Vector3(170f, 24, 233);
				transform.eulerAngles = new Vector3(0, 50,0);
			}
			else if(levelName == "Crow")
			{
				transform.position = new Vector3(161.8f, 26.43f, 274.97f);
				transform.eulerAngles = new Vector3(0, 50,0);
			}
		} 
		else if (wave == 2) {
			TotalTime = 60;
			TotalBirds = 3;
			wavePoint2.SetActive (true);
			if (levelName == "Duck")
			{
				transform.position = new Vector3(170f, 26f, 252f);
			}
			else if(levelName == "Pigeon")
			{
				transform.position = new Vector3(165f, 27f, 268f);
			}
			else if(levelName == "Seagull")
			{
				transform.position = new Vector3(165f, 28f, 242f);
			}
			else if(levelName == "Crow")
			{
				transform.position = new Vector3(165f, 28f, 242f);
			}
		} 
		else if (wave == 3) {
			TotalTime = 80;
			transform.position = new Vector3(167f, 24, 302f);
			TotalBirds = 4;
			wavePoint3.SetActive(true);
		} 
		else if (wave == 4) {
			TotalTime = 100;
			transform.position = new Vector3(177f, 22.489f, 229f);
			TotalBirds = 5;
			wavePoint4.SetActive(true);
		} 
		else if (wave == 5) {
			TotalTime = 105;
			transform.position = new Vector3(174f, 28, 243f);
			TotalBirds = 6;
			wavePoint5.SetActive(true);
		}
		
		// Relies on being called with WavePoints one below the wave number, as the Next button
		// ensures. For example, at WavePoints 2 and score 25, WaveReset(3) raises WavePoints to 3.
		if(wave != 1)
		{
			PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
			PlayerPrefs.Save();
		}
		
		// TotalCash keeps the highest CurrentScore seen at a wave switch. A score of 7 over a
		// TotalCash of 3 sets it to 7, and a lower score leaves it unchanged.
		if(PlayerPrefs.GetInt("CurrentScore") > PlayerPrefs.GetInt("TotalCash"))
		{
			PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("CurrentScore"));
		}
	}
	
	void OnGUI()
	{
		#region call
		// The lead-in counts down here. startTime is never raised again in this class, so once it
		// reaches zero isStart stays true.
		if(startTime > 0)
		{
			startTime -= Time.deltaTime;
			isStart = false;
		}
		else
		{
			isStart = true;
		}
		
		#endregion
		
		if (isStart)
		{
			
			#region Pause Game
			// The pause button is drawn whenever the round has started, even over another overlay.
			// Unlike Escape it only sets the pause, but it records PauseStrt in the same way.
			if(GUI.Button(new Rect(Screen.width*.92f, Screen.height*.02f, Screen.height * 0.1f, Screen.height * 0.1f), Pauselogo, guiSkin.customStyles[0]))//Pause Toggle
			{
				isPause = true;
				PauseStrt = Time.time;
				AdsManager.ShowUnityInterstitial();
			}
			#endregion
		
			// Assigned after the pause button, so that button relies on its explicit style rather
			// than on the skin.
			GUI.skin = guiSkin;
			
			// The HUD row appears only while no overlay is up. Its rects are fractions of the
			// screen size, so the layout scales with resolution.
			if(isNextwaypoint == false && isPause == false && isGameOver == false && isLevelComplete == false)
			{
				//Draw Target Icon
				GUI.DrawTexture(new Rect(Screen.width*0.02f, Screen.height*0.02f, Screen.width*0.14f, Screen.height*0.07f), TargetIcon);
				GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.038f, Screen.width*0.05f, Screen.height*0.06f), Bird + "/" + TotalBirds, guiSkin.customStyles[0]);
				//Draw Score Icon
				GUI.DrawTexture(new Rect(Screen.width*0.2f, Screen.height*0.02f, Screen.width*0.14f, Screen.height*0.07f), ScoreIcon);
				GUI.Label(new Rect(Screen.width*0.288f, Screen.height*0.038f, Screen.width*0.05f, Screen.height*0.06f), ""+PlayerPrefs.GetInt("CurrentScore"), guiSkin.customStyles[0]);
				
				//Draw WavePoint Icon
				GUI.DrawTexture(new Rect(Screen.width*0.38f, Screen.height*0.02f, Screen.width*0.14f, Screen.height*0.07f), WavepointIcon);
				GUI.Label(new Rect(Screen.width*0.47f, Screen.height*0.038f, Screen.width*0.05f, Screen.height*0.06f), ""+PlayerPrefs.GetInt("WavePoints"), guiSkin.customStyles[0]);
				
				//Draw Clock Icon
				GUI.DrawTexture(new Rect(Screen.width*0.56f, Screen.height*0.02f, Screen.width*0.14f, Screen.height*0.07f), ClockIcon);
				// "00" pads each float to two digits, so 1 minute 5 seconds shows as 01:05.
				GUI.Label(new Rect(Screen.width*0.62f, Screen.height*0.038f, Screen.height*0.05f, Screen.height*0.06f), string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds), guiSkin.customStyles[0]);
	
			}
			
			#region GUI if paused
			if(isPause)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), pauseDB);
				if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.12f), texResume, guiSkin.customStyles[0])) 
				{
					isPause = false;
					PauseEnd = Time.time - PauseStrt + PauseEnd;
				}
				if(GUI.Button(new Rect(Screen.width*0.42f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.12f), texRestart, guiSkin.customStyles[0])) 
				{
					isPause = false;
					// Reloading the scene runs Awake and Start again, which reset the score, the
					// wave and the flags.
					Application.LoadLevel(Application.loadedLevel);
				}
				if(GUI.Button(new Rect(Screen.width*0.22f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.12f), texMainMenu, guiSkin.customStyles[0])) 
				{
					isPause = false;
					Application.LoadLevel("MainMenu");
				}
				
			}
			#endregion
			
			#region GUI if LevelComplete
			if(isLevelComplete)
			{
				
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), LevelCompleteDB);
				AdsManager.ShowAdmobInterstitial();
				// Next follows the fixed order Pigeon, Seagull, Duck, Crow. From Crow or any other
				// level it only clears isLevelComplete.
				if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.12f), next, guiSkin.customStyles[0])) 
				{
					isLevelComplete = false;
					
					if(levelName == "Pigeon")
						Application.LoadLevel("Seagull");
					else if(levelName == "Seagull")
						Application.LoadLevel("Duck");
					else if(levelName == "Duck")
						Application.LoadLevel("Crow");
					
				}
				if(GUI.Button(new Rect(Screen.width*0.42f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.12f), texRestart, guiSkin.customStyles[0])) 
				{
					isLevelComplete = false;
					Application.LoadLevel(Application.loadedLevel);
				}
				if(GUI.Button(new Rect(Screen.width*0.22f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.12f), texMainMenu, guiSkin.customStyles[0])) 
				{
					isLevelComplete = false;
					// Loads build index 0, whereas the pause menu loads the scene named
					// "MainMenu".
					Application.LoadLevel(0);
				}
			}
			#endregion
			
			#region GUI if Next waypoint
			if(isNextwaypoint)
			{
				AdsManager.ShowAdmobInterstitial();
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), MissionCompleteDB);
				if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.12f), next, guiSkin.customStyles[0])) 
				{
					// Each WaveReset raises "WavePoints" by one, so the checks are chained with
					// else and one click moves on one wave even if the score exceeds later
					// thresholds.
					if(PlayerPrefs.GetInt("CurrentScore") > 5 && PlayerPrefs.GetInt("WavePoints") == 1)
					{
						WaveReset(2);
					}
					else if(PlayerPrefs.GetInt("CurrentScore") > 20 && PlayerPrefs.GetInt("WavePoints") == 2)
					{
						WaveReset(3);
					}
					else if(PlayerPrefs.GetInt("CurrentScore") > 40 && PlayerPrefs.GetInt("WavePoints") == 3)
					{
						WaveReset(4);
					}
					else if(PlayerPrefs.GetInt("CurrentScore") > 65 && PlayerPrefs.GetInt("WavePoints") == 4)
					{
						WaveReset(5);
					}

					// Clearing the flag lets the clock run from the TotalTime that WaveReset just
					// set. If the score already passes the next threshold, the overlay returns on
					// the next Update. For example, a score of 25 after WaveReset(2) gives
					// WavePoints 2, and 25 > 20 raises isNextwaypoint again.
					isNextwaypoint = false;
				}
				
				if(GUI.Button(new Rect(Screen.width*0.22f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.12f), texMainMenu, guiSkin.customStyles[0])) 
				{
					isLevelComplete = false;
					Application.LoadLevel(0);
				}
			}
			#endregion
			
			#region GUI if Game over
			if(isGameOver)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), GameOverDB);
				
				if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.12f), texRestart, guiSkin.customStyles[0])) 
				{
					isGameOver = false;
					Application.LoadLevel(Application.loadedLevel);
				}	
				if(GUI.Button(new Rect(Screen.width*0.22f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.12f), texMainMenu, guiSkin.customStyles[0])) 
				{
					isGameOver = false;
					Application.LoadLevel(0);
				}
			}
			#endregion
		}
	
	}
		
	int GetFontSize(int Ratio)
	{
		// Uses integer division. For example, a 1920x1080 screen with ratio 36 gives 1080 / 36 =
		// 30.
		return Mathf.Min(Screen.width, Screen.height)/Ratio;
	}
}
