/*
 * Builds the example's three scenes for Engine. Register fixes a 1920 by 1080 screen and adds
 * Splash, MainMenu and PlayLevel as build indexes 0, 1 and 2. Engine.Load calls the matching
 * builder each time a level loads, so every load makes new objects, textures and skins. The
 * builders wire each script's inspector fields to the objects and placeholders they create, and
 * the names given to Art are the ones the draw list and the tests look for.
 */
using UnityEngine;

/// <summary>
/// The host's part of the scenes: the screen, the build order and the objects of each scene, with
/// the inspector fields filled in. Art and clips are blank placeholders with names.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The tests' click and touch points are given for this screen size.
        Screen.width = 1920;
        Screen.height = 1080;
        // The order of these calls sets the build index that Application.loadedLevel and
        // Engine.Load use.
        Engine.AddLevel("Splash", Splash);
        Engine.AddLevel("MainMenu", MainMenu);
        Engine.AddLevel("PlayLevel", PlayLevel);
    }

    static Texture2D Art(string name) => new Texture2D(64, 64) { name = name };

    /// <summary>
    /// Three blank styles, at customStyles indexes 0 to 2.
    /// </summary>
    static GUISkin Skin() => new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };

    static void Splash()
    {
        new GameObject("SplashScreen").AddComponent<SplashScreen>().splashTexture = Art("splash");
    }

    static void MainMenu()
    {
        // The sounds are bare objects that the menu script gets as fields; the music test expects
        // both to be inactive after a click on the music button.
        GameObject music = new GameObject("BackgroundSound");
        GameObject rain = new GameObject("RainSound");
        MainMenue menu = new GameObject("MainMenue").AddComponent<MainMenue>();
        menu.guiSkin = Skin();
        menu.startBtnTexture = Art("start");
        menu.menuBtnTexture = Art("menu");
        menu.soundOnBtnTexture = Art("soundOn");
        menu.soundOffBtnTexture = Art("soundOff");
        menu.musicOnBtnTexture = Art("musicOn");
        menu.musicOffBtnTexture = Art("musicOff");
        menu.textureBG = Art("background");
        menu.textureTitle = Art("title");
        menu.backgroundMusic = music;
        menu.raindSound = rain;
    }

    static void PlayLevel()
    {
        GameObject fire = new GameObject("FireButton");
        fire.AddComponent<GUITexture>();
        FireButton fireButton = fire.AddComponent<FireButton>();
        fireButton.FireTexture = Art("fire");
        fireButton.FireNot = Art("fireNot");

        GameController hud = new GameObject("GameController").AddComponent<GameController>();
        hud.guiSkin = Skin();
        hud.pauseTexture = Art("pause");
        hud.healthBGTexture = Art("healthBG");
        hud.healthFGTexture = Art("healthFG");
        hud.stopGameTexture = Art("stopGame");
        hud.menuGameTexture = Art("menuGame");
        hud.resumeGameTexture = Art("resumeGame");
        hud.restartGameTexture = Art("restartGame");
        hud.moveController = new GameObject("MoveController");
        hud.rotateController = new GameObject("RotateController");
        // hud.fireButton is the same object that holds the FireButton script and its GUITexture.
        hud.fireButton = fire;

        new GameObject("BreathAnim").AddComponent<Animation>();

        GameObject player = new GameObject("Player");
        player.transform.rotation = Quaternion.Euler(0, 180, 0);
        player.AddComponent<CharacterController>();
        player.AddComponent<PlayerAutoMove>();
        player.AddComponent<GameManager>().guiSkin = Skin();
        player.AddComponent<AudioSource>();
        DamageOverlay damage = player.AddComponent<DamageOverlay>();
        damage.painSound = new AudioClip { name = "pain" };
        damage.die = new AudioClip { name = "die" };
        damage.damageTexture = Art("damage");

        // The path that PlayerAutoMove walks: at each trigger it turns until its angle test for
        // the next one passes.
        float[,] triggers = { { 0, -6 }, { -6, -6.2f }, { -5.9f, -0.4f }, { -12.1f, -0.4f }, { -12, 5.8f }, { -6.3f, 5.5f }, { -6.7f, 2.5f } };
        // Trigger1 to Trigger7 sit on the ground at (x, 0, z) taken from each row, so Trigger2 is
        // at (-6, 0, -6.2); a box of size 1.2 holds a point within 0.6 of its centre on every
        // axis.
        for (int i = 0; i < 7; i++)
        {
            GameObject trigger = new GameObject("Trigger" + (i + 1));
            trigger.transform.position = new Vector3(triggers[i, 0], 0, triggers[i, 1]);
            Collider box = trigger.AddComponent<Collider>();
            box.isTrigger = true;
            box.size = new Vector3(1.2f, 1.2f, 1.2f);
        }

        GameObject camera = new GameObject("Camera");
        // The head bob test expects this height of 2 to swing between 1.8 and 2.2.
        camera.transform.position = new Vector3(0, 2, 0);
        camera.AddComponent<Headbobber>();

        GameObject weapon = new GameObject("Weapon");
        // A tilt of -12 degrees about x reads back as eulerAngles.x = 348; the kickback test
        // expects it to settle to 0.
        weapon.transform.localRotation = Quaternion.Euler(-12, 4, 0);
        weapon.AddComponent<StabilizeKickback>();
        weapon.AddComponent<WeaponIndex>();

        GameObject flashLight = new GameObject("FlashLight");
        // The script's linkedLight is the Light on its own object, and that Light starts on.
        flashLight.AddComponent<FlashLight>().linkedLight = flashLight.AddComponent<Light>();
    }
}
