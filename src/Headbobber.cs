/*
 * Bobs the object's local height in a sine wave around midpoint. The phase advances by
 * bobbingSpeed each frame and wraps at 2π, so with 0.18 one cycle takes about 35 frames.
 */
using System;
using UnityEngine;
[Serializable]
public class Headbobber : MonoBehaviour
{
    float timer = 0.0f;
    public float bobbingSpeed = 0.18f;
    public float bobbingAmount = 0.2f;
    public float midpoint = 2.0f;
    
	public virtual void Update () {
	    float waveslice = 0.0f;
	    // Horizontal is 1 and vertical is -1, so totalAxes below is 2, clamped to 1, and the full
	    // bobbingAmount applies.
	    float horizontal = Vector3.up.y;
	    float vertical = Vector3.down.y;
	    if (Mathf.Abs(horizontal) == 0 && Mathf.Abs(vertical) == 0)
	    {
	        timer = 0.0f;
	    }
	    else
	    {
	        waveslice = Mathf.Sin(timer);
	        timer = timer + bobbingSpeed;
	        if (timer > Mathf.PI *2)
	        {
	            timer = timer - (Mathf.PI *2);
	        }
	        
	    }
	    if (waveslice != 0)
	    {
	        float translateChange = waveslice * bobbingAmount;
	        float totalAxes = Mathf.Abs(horizontal) + Mathf.Abs(vertical);
	        totalAxes = Mathf.Clamp(totalAxes, 0.0f, 1.0f);
	        translateChange = totalAxes * translateChange;
	        float elevation = midpoint + translateChange;
	        Vector3 v3 = transform.localPosition;
	        v3.y = elevation;
	        transform.localPosition = v3;
	    }
	    else
	    {
	        float elevation = midpoint;
	        Vector3 v3 = transform.localPosition;
	        v3.y = elevation;
	        transform.localPosition = v3;
	    }
	}
}
