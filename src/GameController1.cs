using UnityEngine;

/// <summary>
/// Draws the in-game HUD on each OnGUI pass: the game-over overlay once health reaches zero, the
/// pause overlay, or otherwise the pause button and health bar.
/// </summary>
[System.Serializable]
public class GameController1:MonoBehaviour
{
    //===================//
    // PUBLIC VARIABLES  //
    //===================//
    // Skin for GUI
    public GUISkin guiSkin;
    public Texture pauseTexture;
    public Texture healthBGTexture;
    public Texture healthFGTexture;
    public Texture stopGameTexture;
    public Texture menuGameTexture;
    public Texture resumeGameTexture;
    public Texture restartGameTexture;

    public GameObject moveController;
    public GameObject rotateController;
    public GameObject fireButton;

    // Static variables visible to other scripts (only one instance exists)
    static public bool isPause = false;
    static public bool isHealthFall = false;
    static public float reduceHealth = 0.21f;
    /// <summary>
    /// The live health that the bar shows, which damage lowers in GameController. Being static, it
    /// survives scene reloads, so every restart and menu path resets it to 100.
    /// </summary>
    static public int      maxHealth { get { return GameController.maxHealth; } set { GameController.maxHealth = value; } }

    public  float  clockFGMaxWidth;
    public  float  currentHealth;

    //===================//
    // PRIVATE VARIABLES //
    //===================//

    private	System.Object startTime;
    private int   btnHealthX = 0;
    private int   btnHealthY = 0;
    private int   btnHealthWidth = 0;
    private int   btnHealthHeight = 0;

    //=================//
    // START (1 cycle) //
    //=================//

    public void Start() 
	{
		startTime      = 10.0F;

		// Stored width of the health bar image
		clockFGMaxWidth = healthFGTexture.width;

        // Initialize values
        currentHealth = 100;

        // Bar size and margin scale with screen height only. At 1080 pixels high this gives a 358
        // by 46 bar with a 21-pixel margin.
        btnHealthWidth  = (int)(Screen.height * 0.332f);
        btnHealthHeight = (int)(Screen.height * 0.043f);
        btnHealthX = (int)(Screen.height * 0.02f);
        btnHealthY = (int)(Screen.height * 0.02f);
    }

    //=========//
    // ON GUI  //
    //=========//
    public void OnGUI() 
    {
        // Handle GameOver
        if (maxHealth<=0)
        {
            moveController.SetActive(false);
            rotateController.SetActive(false);
            GUI.DrawTexture(new Rect (0,0, Screen.width, Screen.height), stopGameTexture);

            if (GUI.Button (new Rect (Screen.width*0.43f, Screen.height*0.42f, Screen.width*0.08f, Screen.height*0.13f), restartGameTexture, guiSkin.customStyles[0])) // Restart
            {
                // Loading a scene does not reset statics, so health and pause are reset here.
                // Otherwise the reloaded level would open on this screen again.
                Application.LoadLevel(Application.loadedLevel);
                maxHealth = 100;
                isPause = false;
            }

            if (GUI.Button (new Rect (Screen.width*0.57f, Screen.height*0.42f, Screen.width*0.08f, Screen.height*0.13f), menuGameTexture, guiSkin.customStyles[0])) // Menu
            {
                Application.LoadLevel(0);
                isPause = false;
                maxHealth = 100;
            }

        }

		// Handle Pause
		if (isPause)
		{
            moveController.SetActive(false);
            rotateController.SetActive(false);
            GUI.DrawTexture(new Rect (0,0, Screen.width, Screen.height), stopGameTexture);

            // Resume
			if (GUI.Button (new Rect (Screen.width*0.37f, Screen.height*0.42f, Screen.width*0.08f, Screen.height*0.13f), resumeGameTexture, guiSkin.customStyles[0]))
				isPause = false;
            if (GUI.Button (new Rect (Screen.width*0.47f, Screen.height*0.42f, Screen.width*0.08f, Screen.height*0.13f), restartGameTexture, guiSkin.customStyles[0])) // Restart
            {
                // Find only sees active objects, so this is skipped if BreathAnim is already
                // inactive or absent.
                GameObject.Find("BreathAnim")?.SetActive(false);
                Application.LoadLevel(Application.loadedLevel);
                isPause = false;
                maxHealth = 100;
            }

            if (GUI.Button (new Rect (Screen.width*0.57f, Screen.height*0.42f, Screen.width*0.08f, Screen.height*0.13f), menuGameTexture, guiSkin.customStyles[0])) // Menu
            {
                Application.LoadLevel(0);
                isPause = false;
                maxHealth = 100;
            }
		}
		else if (!isPause && GameController.maxHealth > 0) // if not pause show pause and health
        {
			if (GUI.Button (new Rect (Screen.width*0.9f,Screen.height*0.05f, Screen.width*0.1f, Screen.height*0.1f), 
				pauseTexture, guiSkin.customStyles[0]))
			{
				isPause = true;
			}

            moveController.SetActive(true);
            rotateController.SetActive(true);
            fireButton.SetActive(true);

            float healthBarWidth;
			
			// Alternative way -> reduce the width of the currentHealth image, with the index width of the texture
			if (maxHealth == 100)
			{
                currentHealth = maxHealth;
                // The fill is the health percentage of the bar width divided by 1.23. Full health
                // on a 358-wide bar gives about 291.
                healthBarWidth = (currentHealth/100)*btnHealthWidth/1.23f;
			}
			else
			{
                currentHealth = maxHealth;
                healthBarWidth = (currentHealth / 100) * btnHealthWidth  / 1.23f;
			}

            // The fill sits at 2.8 times the top margin, so a 21-pixel margin puts it about 59
            // pixels down.
            GUI.DrawTexture(new Rect ( Screen.height*0.059f, btnHealthY + btnHealthY*1.8f,
													   healthBarWidth, btnHealthHeight - btnHealthHeight*1.6f), healthFGTexture);

            GUI.DrawTexture(new Rect ( btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), healthBGTexture);
		}
    }

}
