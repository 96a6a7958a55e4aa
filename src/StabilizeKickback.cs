/*
 * Eases local rotation back to identity each frame, closing deltaTime*returnSpeed of the gap, e.g.
 * 0.02*2 = 4% per frame.
 */
using UnityEngine;

[System.Serializable]
public class StabilizeKickback:MonoBehaviour
{
	//===================//
	// PUBLIC VARIABLES  //
	//===================//
	public float returnSpeed = 2.0f;

	//================//
	// UPDATE (Cycle) //
	//================//

	public void Update () 
	{
		transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.identity, Time.deltaTime*returnSpeed);
	}
}
