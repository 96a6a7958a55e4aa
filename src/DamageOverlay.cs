/*
 * Flashes a full-screen damage texture that fades after each hit. PlayerDamage lowers the shared
 * GameController.maxHealth, plays sounds when MainMenue.isSound is set, and sets time to 2. Update
 * counts time down by the frame time and copies it into alpha, which OnGUI uses as the texture's
 * opacity.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class DamageOverlay:MonoBehaviour
{
    public AudioClip painSound;
    public AudioClip die;
    public GUISkin mySkin;
    private GameObject radar;
    public Texture damageTexture;
    private float time;
    private float alpha;

    public void Start()
    {
        alpha = 0;
    }

	public void Update () 
	{

		if (time > 0) 
		{
            time -= Time.deltaTime;
		}

        alpha = time;
	}

    public void PlayerDamage(int damage)
    {
        // This is checked before the hit is subtracted, so it uses the health that the hit
        // leaves.
        if (GameController.maxHealth - damage <= 10)
        {
            if (MainMenue.isSound)
                audio.PlayOneShot(die);
          GameObject.Find("BreathAnim")?.SetActive(false);
               
        }

        // Zero or negative damage changes no health and starts no flash, but the low-health branch
        // above can still fire.
        if (damage > 0)
        {
           GameController.maxHealth = GameController.maxHealth - damage;

            if (MainMenue.isSound)
                audio.PlayOneShot(painSound, 1f / audio.volume);

            // The flash starts at alpha 2 and fades to zero over two seconds.
            time = 2;
            
        }
    }

    public void OnGUI()
    {
        GUI.skin = mySkin;
        GUI.color = new Color(1, 1, 1, alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), damageTexture);
    }
}
