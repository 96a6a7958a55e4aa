/*
 * Draws an immediate-mode HUD (a health bar and a pause button), a pause dialog and a game-over
 * screen, and controls the global time scale and audio volume around them. Start must run first:
 * it loads every texture through loadResources and derives sizes from the screen. Each OnGUI call
 * draws the HUD, adds the pause dialog while the static isPause flag is set, and switches to
 * OnDeath once currentHealth reaches zero. The static isPause, score and MAX_HEALTH fields are
 * shared, and OnDeath compares score against the best score saved in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// Unity adds a CharacterController when this component is attached and keeps it from being removed
/// while this component is present.
/// </summary>
[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class GameManager : MonoBehaviour
{
	private int playerGunBurst = 30;
	private int timeReload;
	private int DFireTime = 0;
	private int countReload = 90;
	public int[] enemyPower;
	private int INITIAL_HEALTH = 1000;
	public RaycastHit hit;
	[System.NonSerialized]
	public static bool isSnipper;
	private Vector2 touchDeltaPosition;
	
	[System.NonSerialized]
	public static bool isPause = false;
	private bool isReloadSec = false;
	private bool istexFire = true;
	
	private bool isAdsPause = true;

	private bool isHealthFirstSoundPlay;
	private bool isHealthSecondSoundPlay;
	private bool isHealthThirdSoundPlay;
	private bool isHealthFourthSoundPlay;
	
	private bool isFireButtonTexture;
	
	
	private float SW;
	private float SH;
	
	public GUISkin guiSkin;
	
	private Texture texsnipperPointer;
	public Texture texPause;
	private Texture texFire;
	private Texture texSnipper;
	private Texture clockBG;
	private Texture clockFG;
	private Texture texResume;
	private Texture texRestart;
	private Texture texMenu;
	private Texture texBG;
	private Texture pauseTex;
	private Texture gamepauseTex;
	private Texture gameoverTex;
	private float clockFGMaxWidth;
	private float currentHealth;
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	
	[System.NonSerialized]
	public static int MAX_HEALTH = 1000;
	public int WEAPON_GUN = 1;
	public int SelWeapon;
	private Rect rectFire;	
	[System.NonSerialized]
	public static int score;	int bestScore;
	private int m_LastFrameShot = -10;
	public int health = 500;
	public bool isDeathAds = false;
	public int heliEnemyHealth;
	private bool isEffectStart = false;
	public GameObject scoreobj;
	public virtual void Start(){
		// Time.timeScale is global and outlives scene loads, so it is reset here after a pause or
		// game-over has set it to 0.
		Time.timeScale = 1;
		scoreobj = GameObject.Find("forscorecount");
		SW = Screen.width;
		SH = Screen.height;
		// Sizes come from screen height so the button stays square. At 1920x1080 this gives x
		// 1664.04, y 108 and a side of 233.28.
		rectFire = new Rect (SW - SH*0.237f, SH - SH*0.9f, SH*0.216f, SH*0.216f);
		WEAPON_GUN = 1;
		SelWeapon = WEAPON_GUN;
		loadResources ();
		isAdsPause = true;
		bestScore = PlayerPrefs.GetInt("bestScore", 0);
		
		// Reads the loaded clockFG texture, so loadResources has to run before this line.
		clockFGMaxWidth = clockFG.width;
		currentHealth = 102;
		MAX_HEALTH = INITIAL_HEALTH;
		btnHealthWidth = (int)(SH * 0.332f);
		btnHealthHeight = (int)(SH * 0.043f);
		
		btnHealthX = (int)(SH*0.02f);
		btnHealthY = (int)(SH*0.02f);
		
		// Fonts scale with the screen. At 1080 pixels high, styles 0 and 1 get sizes 34 and 56.
		guiSkin.customStyles[0].fontSize = (int)(SH*0.032f);
		guiSkin.customStyles[1].fontSize = (int)(SH*0.052f);
		guiSkin.customStyles[2].fontSize = (int)(SW*0.02f);
		isPause = false;
		// Only the menu's saved "OFF" mutes. A missing or different value turns sound on and
		// stores "True".
		if(PlayerPrefs.GetString("SoundStatus") == "OFF"){
			AudioListener.volume = 0;
		}else{
			PlayerPrefs.SetString("SoundOn","True");
			AudioListener.volume = 1;
		}
	}
	
	
	
	public virtual void loadResources(){
		texPause = (Texture)Resources.Load("Pause",typeof(Texture));
		texFire = (Texture)Resources.Load("texFire",typeof(Texture));
		texSnipper = (Texture)Resources.Load("texSnipper",typeof(Texture));
		clockBG = (Texture)Resources.Load("clockBG",typeof(Texture));
		clockFG = (Texture)Resources.Load("clockFG",typeof(Texture));
		texResume = (Texture)Resources.Load ("resume-hover", typeof(Texture));
		texRestart = (Texture)Resources.Load ("restrt-hover", typeof(Texture));
		texMenu = (Texture)Resources.Load ("menu-hover", typeof(Texture));
		texBG = (Texture)Resources.Load ("dialogue", typeof(Texture));
		texsnipperPointer = (Texture)Resources.Load("snipper",typeof(Texture));
		
		pauseTex = (Texture)Resources.Load("dialogue",typeof(Texture));
		gameoverTex = (Texture)Resources.Load ("game over", typeof(Texture));
		
		gamepauseTex = (Texture)Resources.Load ("game Pause", typeof(Texture));
	}
	
	
	public virtual void Update() {
	}
	
	/// <summary>
	/// Called only from OnGUI, where GUI drawing and button calls are valid. A new best score mutes
	/// audio, freezes time and saves it. Both buttons restore time and volume before loading a
	/// scene.
	/// </summary>
	public virtual void OnDeath() {
		if(!isDeathAds)
			isDeathAds = true;
		GUI.DrawTexture (new Rect (0,0,SW,SH), texBG);
		if(score > bestScore){
			AudioListener.volume = 0;
			Time.timeScale = 0;
			bestScore = score;
			PlayerPrefs.SetInt("bestScore",bestScore);
			PlayerPrefs.Save();
		}
		
		// This resizes the shared style 0, for example to 128 at a width of 1920.
		guiSkin.customStyles[0].fontSize = Screen.width/15;
		
		GUI.DrawTexture (new Rect (SW*0.33f,SH*0.19f,SW*0.35f,SH*0.15f), gameoverTex);
		if (GUI.Button(new Rect(SW*0.25f,SH*0.38f,SW*0.25f,SH*0.09f), texRestart,guiSkin.customStyles[0])){
			isPause = false;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			// A coroutine runs up to its first yield at once, so the activity indicator starts
			// before LoadLevel.
			StartCoroutine(Load());
			Application.LoadLevel ("PlayLevel");
		}
		
		if (GUI.Button(new Rect(SW*0.57f,SH*0.38f,SW*0.25f,SH*0.09f), texMenu,guiSkin.customStyles[0])){
			StartCoroutine(Load());
			isPause = false;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Application.LoadLevel ("MainMenu");
		}
		
	}
	
	/// <summary>
	/// Draw order sets layering: the HUD goes first, then the pause dialog, then the pause button
	/// on top. The death check comes last and clears isPause, so the pause dialog does not appear
	/// on later passes.
	/// </summary>
	public virtual void OnGUI(){
		
		GUI.skin = guiSkin;
		DrawGamePlayGUI ();
		if(isPause){
			AudioListener.volume = 0;
			Time.timeScale = 0;
			DrawPauseDialog();
		}
		if(GUI.Button(new Rect(SW-SH*0.066f*1.8f,SH*0.01f*2,SH*0.108f,SH*0.108f),texPause,guiSkin.customStyles[0])){
			isPause = true;
			AudioListener.volume = 0;
		}
		if(currentHealth<=0){
			isPause = false;
			Time.timeScale = 0;
			AudioListener.volume = 0;
			OnDeath();
		}
	}
	
	public virtual void DrawPauseDialog() {
		GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height), texBG);
		GUI.DrawTexture (new Rect (Screen.width*0.242f ,Screen.height*0.24f,Screen.width * 0.5f,Screen.height * 0.5f), pauseTex);
		GUI.DrawTexture (new Rect (Screen.width - Screen.height*0.237f, Screen.height*0.7f, Screen.height*0.216f, Screen.height*0.216f), texFire);
		guiSkin.customStyles[0].fontSize = Screen.width/15;
		
		GUI.DrawTexture (new Rect (Screen.width*0.33f,Screen.height*0.19f,Screen.width*0.35f,Screen.height*0.15f), gamepauseTex);
		if (GUI.Button(new Rect(SW*0.17f, Screen.height*0.4f, SW*0.2f, SW*0.065f), texResume,guiSkin.customStyles[0])){
			isPause = false;
			isAdsPause = true;
			Time.timeScale = 1;
			// Resuming takes its volume from MainMenue.isSound rather than forcing it to 1.
			AudioListener.volume = MainMenue.isSound ? 1 : 0;
		}
		
		if (GUI.Button(new Rect(Screen.width*0.395f,Screen.height*0.4f,Screen.width*0.2f,Screen.width*0.065f), texMenu,guiSkin.customStyles[0])){
			isPause = false;
			StartCoroutine(Load());
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Application.LoadLevel ("MainMenu");
		}
		
		if (GUI.Button(new Rect(Screen.width*0.62f,Screen.height*0.4f,Screen.width*0.2f,Screen.width*0.065f), texRestart,guiSkin.customStyles[0])){
			isPause = false;
			Time.timeScale = 1;
			StartCoroutine(Load());
			Application.LoadLevel ("PlayLevel");
		}
		
	}
	
	/// <summary>
	/// Raises volume only when Start has stored "SoundOn" as "True". Otherwise the current volume
	/// is left as it is.
	/// </summary>
	public virtual void PlayButtonSound() {
		if(PlayerPrefs.GetString("SoundOn") == "True")
			AudioListener.volume = 1;
	}
	
	
	/// <summary>
	/// The bar width has two cases. At full MAX_HEALTH, currentHealth is read as a percentage. With
	/// SH 1080 (btnHealthWidth 358) and currentHealth 102, the width is 1.02*358/1.23, about 296.9.
	/// Otherwise currentHealth becomes MAX_HEALTH: a value of 500 gives 0.5*358/1.23, about 145.5.
	/// </summary>
	public virtual void DrawGamePlayGUI(){
		float healthBarWidth;
		if(MAX_HEALTH == INITIAL_HEALTH){
			healthBarWidth = (currentHealth/100)*btnHealthWidth/1.23f;
		}else{
			currentHealth = MAX_HEALTH;
			healthBarWidth = (currentHealth/INITIAL_HEALTH)*btnHealthWidth/1.23f;
		}
		GUI.DrawTexture (new Rect (Screen.height*0.059f,btnHealthY+btnHealthY*1.8f,healthBarWidth,btnHealthHeight-btnHealthHeight*1.6f), clockFG);
		// The frame is drawn after the fill, so it sits on top of it.
		GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
	}
	
	
	/// <summary>
	/// Starts the platform activity indicator. The zero-second wait only ends the coroutine after a
	/// yield.
	/// </summary>
	public virtual IEnumerator Load() {
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
}
