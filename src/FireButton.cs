/*
 * Turns touches on an on-screen fire button into fire events. Update posts a "CheckFireSemi"
 * notification and plays "Breath2" on the object named BreathAnim for each touch inside the hit
 * rectangle. OnGUI repeats the hit test and draws the fire texture larger and shifted while
 * pressed, at rest size otherwise. Both do nothing while GameController's static isPause is set or
 * its maxHealth is zero or below. Start must run first, because it fixes the screen size and the
 * hit rectangle.
 */
using System;
using UnityEngine;
[Serializable]
[RequireComponent(typeof(GUITexture))]
public class FireButton : MonoBehaviour
{
    int touchCount;
    public Texture2D FireTexture;
    public Texture2D FireNot;
    bool istexFire = true;
    /// <summary>
    /// Screen size is read once at Start, so a later resolution or orientation change is not
    /// reflected.
    /// </summary>
    float SW;
    float SH;
    Rect rectFire;
    
    public virtual void Start()
    {
        SW = Screen.width;
        SH = Screen.height;
        // Touch positions count y from the bottom of the screen; at 1920x1080 this gives x
        // 1664.04, y 108 and a 233.28-pixel square.
        rectFire = new Rect ((SW - (SH *  0.237f)), (SH - (SH * 0.9f)), (SH * 0.216f),(SH * 0.216f));
    
        Rect v = guiTexture.pixelInset;
        v.x = Screen.width * 0.8f;
        guiTexture.pixelInset = v;
     
        Rect v1 = guiTexture.pixelInset;
        v1.y = Screen.height * 0.1f;
        guiTexture.pixelInset = v1;
     
        Rect v2 = guiTexture.pixelInset;
        v2.width = Screen.width * 0.1f;
        guiTexture.pixelInset = v2;

        Rect v3 = guiTexture.pixelInset;
        v3.height = Screen.width * 0.1f;
        guiTexture.pixelInset = v3;
    }
    
	public virtual void Update () {
	    if (GameController.isPause || GameController.maxHealth <= 0)
	    {
	        return;
	    }
	    for (int i=0; i < Input.touchCount; i++)
	    {
	        if (rectFire.Contains (Input.GetTouch (i).position) && Input.touchCount > 0){
	            istexFire = false;
		        NotificationCenter.DefaultCenter().PostNotification(this, "CheckFireSemi");
		        GameObject.Find("BreathAnim")?.animation.Play("Breath2");
	        }
	    }
	}
	
	public virtual void OnGUI () {
	    if (GameController.isPause || GameController.maxHealth <= 0)
	    {
	        return;
	    }
	    
	    for (int i=0; i < Input.touchCount; i++)
	    {
	        if (rectFire.Contains (Input.GetTouch (i).position) && Input.touchCount > 0){
	            istexFire = false;
	            GameObject.Find("BreathAnim")?.animation.Play("Breath2");
	        }
	    }
	    
	    // The touch loop above sets the flag, and it is reset right after the pressed image is
	    // drawn, so the pressed look shows only on calls where a touch is inside the rectangle.
	    if (istexFire == false)
	    {
	        istexFire = true;
    	    GUI.DrawTexture(new Rect ((SW - (SH * 0.237f)) - 5, (SH * 0.7f) - 5, ((SH * 0.236f)), (SH * 0.236f)), FireTexture);	        
	    }
	    else
	    {
    	    GUI.DrawTexture(new Rect ((SW - (SH * 0.237f)), (SH * 0.7f), ((SH * 0.216f)), (SH * 0.216f)), FireTexture);
	    }
	}
}
