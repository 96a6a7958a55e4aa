/*
 * Holds one inspector-set weapon number, defaulting to 1.
 */
using UnityEngine;

[System.Serializable]
public class WeaponIndex:MonoBehaviour
{
	//===================//
	// PUBLIC VARIABLES  //
	//===================//
	public int setWeapon = 1;
}
