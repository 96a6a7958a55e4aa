/*
 * Draws the in-game HUD and the pause and game-over panels with immediate-mode GUI. Its static
 * isPause and maxHealth are read by other components such as FireButton to stop input. Static
 * state outlives scene reloads, so every restart or menu button sets maxHealth back to 100 and
 * clears isPause itself. While playing, it shows a pause button, the move, rotate and fire
 * controls and a health bar scaled by maxHealth. Pausing or reaching zero health hides the move
 * and rotate controls behind a full-screen texture.
 */
using System;
using UnityEngine;
[Serializable]
public class GameController : MonoBehaviour
{
    public GUISkin guiSkin;
    public Texture pauseTexture;
  
    public Texture healthBGTexture;
    public Texture healthFGTexture;
    public Texture stopGameTexture;
    public Texture menuGameTexture;
    public Texture resumeGameTexture;
    public Texture restartGameTexture;
    [NonSerialized]
    public static float reduceHealth = 0.21f;
    public GameObject moveController;
    public GameObject rotateController;
    public GameObject fireButton;
    [NonSerialized]
    public static bool isPause;
    [NonSerialized]
    public static bool isHealthFall;
    [NonSerialized]
    public static int maxHealth = 100;
    public float clockFGMaxWidth;
    public float currentHealth;
    object startTime;
    int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;

	public virtual void Start () {
	    startTime = 10.0f;
	    clockFGMaxWidth = healthFGTexture.width;
	    currentHealth = 100;
	    // Sizes come from screen height; at 1080 pixels the bar background is 358 by 46 at offset
	    // 21, 21 after truncation to int.
	    btnHealthWidth = (int) (Screen.height * 0.332f);
	    btnHealthHeight = (int)(Screen.height * 0.043f);
	    btnHealthX = (int)(Screen.height * 0.02f);
	    btnHealthY = (int)(Screen.height * 0.02f);
	}
	
	public virtual void OnGUI () {
	    if (maxHealth <= 0)
	    {
	        moveController.SetActive(false);
	        rotateController.SetActive(false);
	        
	        GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), stopGameTexture);

	        if (GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.42f, Screen.width * 0.08f, Screen.height * 0.13f), restartGameTexture, guiSkin.customStyles[0])){
	            // Statics are not reset by a scene load, so health and pause are restored here by
	            // hand.
	            Application.LoadLevel(Application.loadedLevel);
	            maxHealth = 100;
	            isPause = false;
	        }   
	        if (GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.42f, Screen.width * 0.08f, Screen.height * 0.13f), menuGameTexture, guiSkin.customStyles[0])){
	            Application.LoadLevel(0); 
	            isPause = false;
	            maxHealth = 100;
	        }   
	    }
	    
	    if (isPause == true)
	    {
	        moveController.SetActive(false);
	        rotateController.SetActive(false);
	        
	        GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), stopGameTexture);

	        if (GUI.Button(new Rect(Screen.width * 0.37f, Screen.height * 0.42f, Screen.width * 0.08f, Screen.height * 0.13f), resumeGameTexture, guiSkin.customStyles[0])){
	            isPause = false;
	        }
	        
	        if (GUI.Button(new Rect(Screen.width * 0.47f, Screen.height * 0.42f, Screen.width * 0.08f, Screen.height * 0.13f), restartGameTexture, guiSkin.customStyles[0])){
	            // The object is found by name; if it is missing or already inactive there is
	            // nothing to turn off.
	            GameObject.Find("BreathAnim")?.SetActive(false);
	            Application.LoadLevel(Application.loadedLevel);
	            isPause = false;
	            maxHealth = 100;
	        }   
	        if (GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.42f, Screen.width * 0.08f, Screen.height * 0.13f), menuGameTexture, guiSkin.customStyles[0])){
	            Application.LoadLevel(0); 
	            isPause = false;
	            maxHealth = 100;
	        }   
	    }
	    else if (isPause == false && maxHealth > 0)
	    {
	        if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.height * 0.1f), pauseTexture, guiSkin.customStyles[0])){
	            isPause = true;
	        }   
	        
	        // Controls are re-enabled on every GUI call here, which undoes the pause panel's
	        // disabling as soon as play resumes.
	        moveController.SetActive(true);
	        rotateController.SetActive(true);
	        fireButton.SetActive(true);
	        
	        
	        float healthBarWidth;
	        
	        if (maxHealth == 100)
	        {
	            currentHealth = maxHealth;
    	        // currentHealth is a float, so the ratio is not truncated; with maxHealth 50 and a
    	        // 358-pixel background the bar is 0.5 * 358 / 1.23, about 145.5 pixels.
    	        healthBarWidth = (currentHealth/100) * btnHealthWidth/1.23f;
	        }
	        else
	        {
	            currentHealth = maxHealth;
    	        healthBarWidth = (currentHealth/100) * btnHealthWidth/1.23f;
	        }
    	    

	        // The y is btnHealthY times 2.8 (21 gives 58.8), and the height is minus 0.6 times the
	        // background's height (46 gives -27.6).
	        GUI.DrawTexture(new Rect (Screen.height * 0.059f,( btnHealthY + ( btnHealthY * 1.8f)), healthBarWidth, ( btnHealthHeight - ( btnHealthHeight * 1.6f))), healthFGTexture);
	        
	        // Drawn after the foreground, so the background texture lies over the bar.
	        GUI.DrawTexture(new Rect(btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight), healthBGTexture);
	    }
	}
}
