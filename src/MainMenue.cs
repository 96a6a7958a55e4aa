/*
 * Draws the main menu and keeps the music and sound choices across runs through PlayerPrefs. Start
 * reads the saved MusicStatus and SoundStatus strings, where only "OFF" turns a setting off, so a
 * missing key means on. OnGUI shows toggle buttons that flip a setting, switch the music objects
 * and save at once. isSound is static so DamageOverlay can read it before playing effects, and the
 * start button loads scene index 2.
 */
using UnityEngine;

[System.Serializable]
public class MainMenue:MonoBehaviour
{
    //===================//
    // PUBLIC VARIABLES  //
    //===================//
    // Skin for GUI
    public GUISkin guiSkin;
    public Texture startBtnTexture;
    public Texture menuBtnTexture;
    public Texture soundOnBtnTexture;
    public Texture soundOffBtnTexture;
    public Texture musicOnBtnTexture;
    public Texture musicOffBtnTexture;
    public Texture textureBG;
    public Texture textureTitle;

    /// <summary>
    /// Screen size is cached in Start for the button rects, while the title reads Screen directly.
    /// </summary>
    private float SW;
    private float SH;
    static public bool isSound = true;

    // Sound
    private bool isMusic;

    public GameObject backgroundMusic;
    public GameObject raindSound;
    //===================//
    // PRIVATE VARIABLES //
    //===================//
    public MainMenue()
    {
        isMusic = true;
    }
//=================//
// START (1 cycle) //
//=================//


    public void Start()
    {
        // Get screen values
        SW = Screen.width;
        SH = Screen.height;

        string musicStatus = PlayerPrefs.GetString("MusicStatus");
        if (musicStatus == "OFF")
        {
            isMusic = false;
            // Find only returns active objects, so this skips the case where the music is absent
            // or already off.
            if (GameObject.Find("BackgroundSound") != null)
            {
                GameObject.Find("BackgroundSound").SetActive(false);
                GameObject.Find("RainSound").SetActive(false);
            }
        }
        else
        {
            isMusic = true;
            // Inspector references are used because Find cannot return the inactive objects this
            // re-enables.
            backgroundMusic.SetActive(true);
            raindSound.SetActive(true);
        }

        string soundStatus = PlayerPrefs.GetString("SoundStatus");
        if (soundStatus == "OFF")
            isSound = false;
        else
            isSound = true;
    }

    public void OnGUI()
    {
        GUI.skin = guiSkin;

        // Title 
        GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width*0.8f, Screen.height*0.2f), textureTitle);

        // Music

        if (isMusic)
        {
            // Buttons are sized from screen height and placed from the right edge; on 1920x1080
            // this one sits at x = 1920 - 194.4 = 1725.6, y = 756, 162 wide.
            if (GUI.Button(new Rect(SW - SH * 0.18f, SH * 0.7f, SH * 0.15f, SH * 0.196f),
                musicOnBtnTexture, guiSkin.customStyles[0]))
            {
                isMusic = false;
                GameObject.Find("BackgroundSound").SetActive(false);
                GameObject.Find("RainSound").SetActive(false);

                // Saved at once so the choice survives leaving the scene or quitting.
                PlayerPrefs.SetString("MusicStatus", "OFF");
                PlayerPrefs.Save();
            }
        }
        else
        {
            if (GUI.Button(new Rect(SW - SH * 0.18f, SH * 0.7f, SH * 0.15f, SH * 0.196f),
                musicOffBtnTexture, guiSkin.customStyles[0]))
            {
                isMusic = true;
                backgroundMusic.SetActive(true);
                raindSound.SetActive(true);
                PlayerPrefs.SetString("MusicStatus", "ON");
                PlayerPrefs.Save();
            }
        }

        // Sounds
        if (isSound)
        {
            if (GUI.Button(new Rect(SW - SH * 0.38f, SH * 0.7f, SH * 0.15f, SH * 0.196f),
                soundOnBtnTexture, guiSkin.customStyles[0]))
            {
                // Only the flag and the preference change; no audio object is toggled here.
                isSound = false;
                PlayerPrefs.SetString("SoundStatus", "OFF");
                PlayerPrefs.Save();
            }
        }
        else
        {
            if (GUI.Button(new Rect(SW - SH * 0.38f, SH * 0.7f, SH * 0.15f, SH * 0.196f),
                soundOffBtnTexture, guiSkin.customStyles[0]))
            {
                isSound = true;
                PlayerPrefs.SetString("SoundStatus", "ON");
                PlayerPrefs.Save();
            }
        }

        // Start btn
        if (GUI.Button(new Rect(SW * 0.42f, SH * 0.4f, SH * 0.296f, SH * 0.182f), startBtnTexture, guiSkin.customStyles[0]))
            Application.LoadLevel(2);
    }
}
