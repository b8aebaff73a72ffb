/*
 * Shows a bird-selection screen with Unity's immediate-mode GUI and loads the scene named after
 * the chosen bird. Start caches the screen size, reads saved progress from the "Level" player
 * preference, builds the slot rectangles and gives each style its texture. OnGUI then redraws
 * everything on every GUI event: the bird pictures, buttons over them, a back button, lock icons
 * and a loading banner. Pigeon always loads, while Seagull, Duck and Crow need a saved level of at
 * least 2, 3 and 4.
 */
using UnityEngine;
using System.Collections;

public class SelectionBird : MonoBehaviour {

	/// <summary>
	/// Screen width and height are read once in Start, and every slot, lock and banner rectangle
	/// scales from them.
	/// </summary>
	private int w;
	private int h;

	public Texture2D BG;


	public GUIStyle PlayHide;
	public GUIStyle Play;
	public GUIStyle Duck;
	public GUIStyle Pigeon;
	public GUIStyle Seagull;
	public GUIStyle Crow;
	public GUIStyle mLockStyle;



	private Rect DuckRect;
	private Rect PigeonRect;
	private Rect CrowRect;
	private Rect SeagullRect;
	private Rect PlayRect;

	public Texture2D Tittle;
	public Texture2D LoadingTex;
	private Texture2D Bird;

	private bool Loading;
	private bool playCheck;
	private string levelName;

	public GUISkin guiSkin;

	public AudioClip playClickSound;

	/// <summary>
	/// Read once in Start. For example, a value of 3 unlocks Seagull and Duck, while Crow stays
	/// locked with its lock icon drawn.
	/// </summary>
	private int highest_level_achieved;
	public Texture2D backBtn;

	void Start () {

		AdsManager.ShowBanner();
		AdsManager.ShowUnityInterstitial();
				
		w = Screen.width;
		h = Screen.height;

		levelName = "Pigeon";

		playCheck = false;
		Loading = false;

		// GetInt returns 0 when the key is absent, so with no saved progress only Pigeon loads.
		highest_level_achieved = PlayerPrefs.GetInt ("Level");

		// Width sets both sides, so the slots stay square. On a 1920x1080 screen Pigeon sits at
		// (249.6, 518.4) with a 288-pixel side.
		PigeonRect = new Rect (w * 0.13f, h * 0.48f, w * 0.15f, w * 0.15f);
		SeagullRect = new Rect (w * 0.32f, h * 0.48f, w * 0.15f, w * 0.15f);
		DuckRect = new Rect (w * 0.51f, h * 0.48f, w * 0.15f, w * 0.15f);
		CrowRect = new Rect (w * 0.7f, h * 0.48f, w * 0.15f, w * 0.15f);
		
		// The same texture goes to normal, hover and active, so an icon looks the same when
		// hovered or pressed.
		Duck.normal.background = Resources.Load("Bird Selection/Duck") as Texture2D;
		Duck.hover.background = Resources.Load("Bird Selection/Duck") as Texture2D;
		Duck.active.background = Resources.Load("Bird Selection/Duck") as Texture2D;
			
		Pigeon.normal.background = Resources.Load("Bird Selection/Pigeon") as Texture2D;
		Pigeon.hover.background = Resources.Load("Bird Selection/Pigeon") as Texture2D;
		Pigeon.active.background = Resources.Load("Bird Selection/Pigeon") as Texture2D;
			
		Crow.normal.background = Resources.Load("Bird Selection/Crow") as Texture2D;
		Crow.hover.background = Resources.Load("Bird Selection/Crow") as Texture2D;
		Crow.active.background = Resources.Load("Bird Selection/Crow") as Texture2D;
		
		Seagull.normal.background = Resources.Load("Bird Selection/Seagull") as Texture2D;
		Seagull.hover.background = Resources.Load("Bird Selection/Seagull") as Texture2D;
		Seagull.active.background = Resources.Load("Bird Selection/Seagull") as Texture2D;

		
		Play.normal.background = Resources.Load("Playy") as Texture2D;
		Play.hover.background = Resources.Load("Playy") as Texture2D;
		Play.active.background = Resources.Load("Playy") as Texture2D;

		mLockStyle.normal.background = Resources.Load("Bird Selection/lock") as Texture2D;

		PlayHide.normal.background = Resources.Load("Play_locked") as Texture2D;

		
	}
	
	void OnGUI () {

		GUI.DrawTexture (new Rect (0, 0, w, h), BG);

		// These boxes reuse the slot rectangles from Start to draw the bird pictures, and the
		// buttons drawn after them over the same areas take the clicks.
		GUI.Box (new Rect (w * 0.13f, h * 0.48f, w * 0.15f, w * 0.15f), string.Empty, Pigeon);
		GUI.Box (new Rect (w * 0.32f, h * 0.48f, w * 0.15f, w * 0.15f), string.Empty, Seagull);
		GUI.Box (new Rect (w * 0.51f, h * 0.48f, w * 0.15f, w * 0.15f), string.Empty, Duck);
		GUI.Box (new Rect (w * 0.7f, h * 0.48f, w * 0.15f, w * 0.15f), string.Empty, Crow);

		if(GUI.Button (PigeonRect, Bird, guiSkin.customStyles[0])){
			print(	"weapon " + PlayerPrefs.GetString("Player"));
			AudioSource.PlayClipAtPoint(playClickSound, transform.position);
			Loading = true;
			levelName = "Pigeon";

			Application.LoadLevel(levelName);
			print ("Pigeon");
		}

		// The click sound plays even while the slot is locked, but the scene loads only once the
		// progress threshold is met.
		if(GUI.Button (SeagullRect, Bird, guiSkin.customStyles[0])){
			AudioSource.PlayClipAtPoint(playClickSound, transform.position);

			if(highest_level_achieved >= 2){
				Loading = true;
				levelName = "Seagull";
				
				Application.LoadLevel(levelName);
			}
					
		}

		if(GUI.Button (DuckRect, Bird, guiSkin.customStyles[0])){
			AudioSource.PlayClipAtPoint(playClickSound, transform.position);

			if(highest_level_achieved >= 3){
				Loading = true;
				levelName = "Duck";
				
				Application.LoadLevel(levelName);
			}

			
		}

		if(GUI.Button (CrowRect, Bird, guiSkin.customStyles[0])){
			AudioSource.PlayClipAtPoint(playClickSound, transform.position);

			if(highest_level_achieved >= 4){
				Loading = true;
				levelName = "Crow";
				
				Application.LoadLevel(levelName);
			}

					
		}

		if(GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.32f, Screen.width * 0.1f, Screen.height * 0.1f), backBtn, guiSkin.customStyles[0])){
			Application.LoadLevel ("MainMenu");
		}
		
		// Lock icons sit below the Seagull, Duck and Crow slots, using the same thresholds as the
		// click handlers.
		if(highest_level_achieved < 2){
				GUI.Box (new Rect (w * 0.415f, h * 0.73f, w * 0.08f, w * 0.08f), string.Empty, mLockStyle);
		}

		if(highest_level_achieved < 3){
				GUI.Box (new Rect (w * 0.608f, h * 0.73f, w * 0.08f, w * 0.08f), string.Empty, mLockStyle);
		}

		if(highest_level_achieved < 4){
				GUI.Box (new Rect (w * 0.8f, h * 0.73f, w * 0.08f, w * 0.08f), string.Empty, mLockStyle);
		}

		
		// Loading is set to true only just before a scene load, so the banner appears only after a
		// bird is chosen.
		if(Loading){
			
			GUI.DrawTexture(new Rect(w * 0.75f, h * 0.4f, w * 0.23f, h * 0.08f), LoadingTex);
		}


	}

	/// <summary>
	/// Shows the large handheld activity indicator for five seconds and then stops it. It has to
	/// run as a coroutine for the wait to take effect.
	/// </summary>
	IEnumerator showLoadingLevels(){
		
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		
		yield return new WaitForSeconds (5);
		
		Handheld.StopActivityIndicator ();
		
	}

}
