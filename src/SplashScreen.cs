/*
 * Draws a full-screen splash texture and, five seconds after OnGUI first runs, loads scene 1
 * through LoadMenueScene.
 */
using System;
using UnityEngine;
[Serializable]
public class SplashScreen : MonoBehaviour
{
    public Texture splashTexture = null;
    
	public virtual void Start () {
	
	}
	
	public virtual void OnGUI () {
	
	    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture);
	    Invoke("LoadMenueScene" ,5.0f );
	}
	
	public virtual void LoadMenueScene () {
	    Application.LoadLevel(1);
	}
}
