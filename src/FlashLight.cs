/*
 * Toggles linkedLight on or off each time Lights is called; Start does nothing.
 */
using UnityEngine;

[System.Serializable]
public class FlashLight:MonoBehaviour
{
	public Light linkedLight;

	//================//
	// START (1 cycle)//
	//================//
	
	public void Start () 
	{
	}

    public void Lights()
    {
        linkedLight.enabled = !linkedLight.enabled;
    }
}
