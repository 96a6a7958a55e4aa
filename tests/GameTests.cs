/*
 * Drives the example's scenes through Engine the way the host does, then checks the scripts'
 * effects on statics, objects, preferences, printed lines and the draw list. The SceneTest
 * constructor resets the scripts' static fields, the time scale, the volume and the preferences,
 * and it captures Console output. This is needed because all of these live on after a scene load
 * and would carry over from one test to the next; parallel runs are off for the same reason. Load,
 * Click and Touch each run one frame after setting their input, so what OnGUI drew can be checked
 * at once.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes and drives them with frames, clicks and touches, as the example does.</summary>
public abstract class SceneTest
{
    /// <summary>
    /// Collects every printed line, such as "Player plays sound pain", for the tests to search.
    /// </summary>
    protected readonly StringWriter output = new StringWriter();

    /// <summary>
    /// AddLevel appends, so registering only once per process keeps the build order at three
    /// levels.
    /// </summary>
    static SceneTest() => Scenes.Register();

    protected SceneTest()
    {
        GameController.maxHealth = 100;
        GameController.isPause = false;
        GameManager.isPause = false;
        GameManager.score = 0;
        MainMenue.isSound = true;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // DeleteAll empties the values in memory but leaves PlayerPrefs.txt on disk, until a
        // script calls Save.
        PlayerPrefs.DeleteAll();
        System.Console.SetOut(output);
    }

    protected static void Load(int level)
    {
        Engine.Load(level);
        Wait(1 / 60f);
    }

    protected static void Wait(float seconds)
    {
        // Seconds are rounded to whole frames: Wait(4.9f) runs 294 frames and Wait(0.2f) runs 12.
        for (int frames = (int)System.Math.Round(seconds * 60); frames > 0; frames--)
            Engine.Frame(1 / 60f);
    }

    protected static void Click(float x, float y)
    {
        Engine.click = new Vector2(x, y);
        Wait(1 / 60f);
    }

    protected static void Touch(float x, float y)
    {
        Engine.touches.Add(new Vector2(x, y));
        Wait(1 / 60f);
    }

    protected static bool Drew(string texture) => Engine.drawn.Any(d => d.texture == texture);
    /// <summary>
    /// Single fails unless the texture was drawn exactly once in the last OnGUI pass.
    /// </summary>
    protected static Drawn Drawing(string texture) => Engine.drawn.Single(d => d.texture == texture);
    /// <summary>
    /// Searches Engine.objects, so inactive objects are found as well.
    /// </summary>
    protected static GameObject Object(string name) => Engine.objects.Single(o => o.name == name);
}

public class MenuTests : SceneTest
{
    [Fact]
    public void SplashLoadsTheMenuAfterFiveSeconds()
    {
        Load(0);
        Assert.True(Drew("splash"));
        // After 4.9 s the splash still shows; 0.2 s more brings the total to about 5.1 s, and by
        // then the menu (level 1) has loaded.
        Wait(4.9f);
        Assert.Equal(0, Application.loadedLevel);
        Wait(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MusicSwitchIsSavedAndHonouredOnlyWhenOff()
    {
        Load(1);
        // (1800, 850) lies on the music button, so the click switches the music off and saves that
        // to the file.
        Click(1800, 850);
        Assert.False(Object("BackgroundSound").activeSelf);
        Assert.False(Object("RainSound").activeSelf);
        Assert.Contains("MusicStatus\tOFF", File.ReadAllLines("PlayerPrefs.txt"));
        Load(1);
        Assert.False(Object("BackgroundSound").activeSelf);
        // A second click switches the music back on, and the next load leaves both sounds active.
        Click(1800, 850);
        Assert.Equal("ON", PlayerPrefs.GetString("MusicStatus"));
        Load(1);
        Assert.True(Object("BackgroundSound").activeSelf);
        Assert.True(Object("RainSound").activeSelf);
    }

    [Fact]
    public void SoundSwitchIsSavedAndTheGameReadsIt()
    {
        Load(1);
        Click(1580, 850);
        Assert.False(MainMenue.isSound);
        Assert.Equal("OFF", PlayerPrefs.GetString("SoundStatus"));
        Load(2);
        Object("Player").SendMessage("PlayerDamage", 30);
        Assert.Equal(70, GameController.maxHealth);
        // With the sound switched off, the hit lowers health but plays no pain sound.
        Assert.DoesNotContain("pain", output.ToString());
        // (1850, 30) pauses; the extra frame draws the pause screen, and (336, 450) resumes while
        // the volume stays at 0 because sound is off.
        Click(1850, 30);
        Wait(1 / 60f);
        Click(336, 450);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void StartButtonOpensThePlayLevel()
    {
        Load(1);
        // The level is swapped at the end of the click's own frame, so loadedLevel is already 2.
        Click(950, 530);
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Player"));
    }
}

public class HudTests : SceneTest
{
    [Fact]
    public void HealthBarPauseAndGameOver()
    {
        Load(2);
        // At full health the bar is 358 / 1.23 ≈ 291.1 wide; at a health of 50 it is half that, ≈
        // 145.5, checked to one decimal place.
        Assert.Equal(358 / 1.23f, Drawing("healthFG").rect.width, 1);
        GameController.maxHealth = 50;
        Wait(1 / 60f);
        Assert.Equal(0.5f * 358 / 1.23f, Drawing("healthFG").rect.width, 1);

        // (1750, 100) hits the HUD's pause button; on the next frame MoveController is off and the
        // four pause buttons are drawn, and (720, 500) resumes.
        Click(1750, 100);
        Assert.True(GameController.isPause);
        Wait(1 / 60f);
        Assert.False(Object("MoveController").activeSelf);
        Assert.True(Drew("stopGame") && Drew("resumeGame") && Drew("restartGame") && Drew("menuGame"));
        Click(720, 500);
        Assert.False(GameController.isPause);

        // At a health of 0 the game-over screen replaces the pause, resume and health bar
        // drawings.
        GameController.maxHealth = 0;
        Wait(1 / 60f);
        Assert.True(Drew("stopGame") && Drew("restartGame") && Drew("menuGame"));
        Assert.False(Drew("pause") || Drew("resumeGame") || Drew("healthFG"));
    }

    [Theory]
    [InlineData(true, 835, 2)]
    [InlineData(true, 1104, 0)]
    [InlineData(false, 912, 2)]
    [InlineData(false, 1104, 0)]
    public void RestartAndMenuLeaveHealthFullAndPauseOff(bool gameOver, float x, int level)
    {
        Load(2);
        if (gameOver)
            GameController.maxHealth = 0;
        else
            GameController.isPause = true;
        Wait(1 / 60f);
        Click(x, 500);
        Assert.Equal(level, Application.loadedLevel);
        Assert.Equal(100, GameController.maxHealth);
        Assert.False(GameController.isPause);
    }

    [Fact]
    public void DamageLowersHealthAndTheOverlayFades()
    {
        Load(2);
        Object("Player").SendMessage("PlayerDamage", 30);
        Assert.Equal(70, GameController.maxHealth);
        Assert.Contains("Player plays sound pain", output.ToString());
        Wait(1 / 60f);
        // Right after the hit the overlay's alpha is above 1; 2.5 s (150 frames) later it has
        // faded to 0 or below.
        Assert.True(Drawing("damage").alpha > 1);
        Wait(2.5f);
        Assert.True(Drawing("damage").alpha <= 0);
    }

    [Fact]
    public void DamageOfZeroChangesNothingAndAtTenTheDieSoundPlays()
    {
        Load(2);
        Object("Player").SendMessage("PlayerDamage", 0);
        Wait(1 / 60f);
        Assert.Equal(100, GameController.maxHealth);
        Assert.Equal(0, Drawing("damage").alpha);
        Assert.DoesNotContain("plays sound", output.ToString());
        // From a health of 10, a hit of 5 plays the die sound and switches BreathAnim off.
        GameController.maxHealth = 10;
        Object("Player").SendMessage("PlayerDamage", 5);
        Assert.Contains("Player plays sound die", output.ToString());
        Assert.False(Object("BreathAnim").activeSelf);
        Assert.Equal(5, GameController.maxHealth);
    }

    [Fact]
    public void WithBreathAnimOffHitsFireAndRestartGoOn()
    {
        Load(2);
        GameController.maxHealth = 10;
        Object("Player").SendMessage("PlayerDamage", 5);
        // Later hits still lower health with BreathAnim off, and the fire button still takes a
        // touch; its pressed width is 1080 × 0.236 ≈ 254.9.
        Object("Player").SendMessage("PlayerDamage", 1);
        Assert.Equal(4, GameController.maxHealth);
        Touch(1700, 200);
        Assert.Equal(1080 * 0.236f, Drawing("fire").rect.width, 1);
        GameController.isPause = true;
        Wait(1 / 60f);
        Click(912, 500);
        Assert.Equal(100, GameController.maxHealth);
    }
}

public class FireTests : SceneTest
{
    /// <summary>
    /// NotificationCenter calls the observer's method named after the notification, so each name
    /// needs a matching method.
    /// </summary>
    class Observer : MonoBehaviour
    {
        public Notification received;
        public void CheckFireSemi(Notification notification) => received = notification;
        public void OtherName(Notification notification) => received = notification;
    }

    Observer Observe(string name)
    {
        Observer observer = new GameObject("Observer").AddComponent<Observer>();
        NotificationCenter.DefaultCenter().AddObserver(observer, name);
        return observer;
    }

    [Fact]
    public void TouchOnTheButtonPostsCheckFireSemiAndShowsThePressedLook()
    {
        Load(2);
        Observer fire = Observe("CheckFireSemi");
        Observer other = Observe("OtherName");
        // Touches are screen points with the origin at the bottom left; (1700, 200) falls on the
        // fire button.
        Touch(1700, 200);
        Assert.IsType<FireButton>(fire.received.sender);
        Assert.Equal("CheckFireSemi", fire.received.name);
        // Only CheckFireSemi is posted, so the OtherName observer stays empty.
        Assert.Null(other.received);
        Assert.Contains("BreathAnim plays animation Breath2", output.ToString());
        Assert.Equal(1080 * 0.236f, Drawing("fire").rect.width, 1);
    }

    [Theory]
    [InlineData(100, 200, false)]
    [InlineData(1700, 200, true)]
    public void TouchOutsideOrWhilePausedDoesNothing(float x, float y, bool paused)
    {
        Load(2);
        Observer fire = Observe("CheckFireSemi");
        GameController.isPause = paused;
        Touch(x, y);
        Assert.Null(fire.received);
        Assert.DoesNotContain("Breath2", output.ToString());
    }
}

public class PlayerTests : SceneTest
{
    [Fact]
    public void AutoWalkTurnsAtEachTriggerAndWalksOn()
    {
        Load(2);
        // A minute of walking (3600 frames) passes the first six triggers, which are then
        // inactive; the seventh is still active, and the player faces between 174 and 180 degrees.
        Wait(60);
        for (int i = 1; i <= 6; i++)
            Assert.False(Object("Trigger" + i).activeSelf);
        Assert.True(Object("Trigger7").activeSelf);
        Assert.InRange(Object("Player").transform.eulerAngles.y, 174, 180);
    }

    [Fact]
    public void HeadBobsAroundTheMidpoint()
    {
        Load(2);
        // Samples the camera's local height over 40 frames; the bob reaches 0.2 on either side of
        // 2, to two decimal places.
        float[] heights = Enumerable.Range(0, 40).Select(_ =>
        {
            Wait(1 / 60f);
            return Object("Camera").transform.localPosition.y;
        }).ToArray();
        Assert.Equal(1.8f, heights.Min(), 2);
        Assert.Equal(2.2f, heights.Max(), 2);
    }

    [Fact]
    public void KickbackSettles()
    {
        Load(2);
        Assert.InRange(Object("Weapon").transform.eulerAngles.x, 340, 350);
        Wait(5);
        Vector3 angles = Object("Weapon").transform.eulerAngles;
        // (a + 180) % 360 - 180 maps an angle near 0 to a small signed value, so 359.99 gives
        // -0.01 and can be compared with 0.
        Assert.Equal(0, (angles.x + 180) % 360 - 180, 2);
        Assert.Equal(0, (angles.y + 180) % 360 - 180, 2);
    }

    [Fact]
    public void FlashLightToggles()
    {
        Load(2);
        Light light = Object("FlashLight").GetComponent<Light>();
        Object("FlashLight").SendMessage("Lights");
        Assert.False(light.enabled);
        Object("FlashLight").SendMessage("Lights");
        Assert.True(light.enabled);
    }
}

public class GameManagerTests : SceneTest
{
    [Fact]
    public void HudPauseAndDeathScreen()
    {
        PlayerPrefs.SetInt("bestScore", 10);
        Load(2);
        // The clock bar is 1.02 × 358 / 1.23 ≈ 296.9 wide at the start.
        Assert.Equal(1.02f * 358 / 1.23f, Drawing("clockFG").rect.width, 1);
        Click(1850, 30);
        Assert.True(GameManager.isPause);
        Wait(1 / 60f);
        // While paused the time scale is 0, so Engine's deltaTime is 0 for each frame.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Drew("game Pause"));
        Click(336, 450);
        Assert.False(GameManager.isPause);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);

        GameManager.score = 5;
        // A score of 5 keeps the best score at 10; a score of 20 raises it to 20 on the next
        // frame, and (500, 420) then reloads level 2.
        GameManager.MAX_HEALTH = 0;
        Wait(1 / 60f);
        Assert.True(Drew("game over"));
        Assert.Equal(10, PlayerPrefs.GetInt("bestScore", 0));
        GameManager.score = 20;
        Wait(1 / 60f);
        Assert.Equal(20, PlayerPrefs.GetInt("bestScore", 0));
        Click(500, 420);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void MutesWhenTheMenuSoundSwitchIsOff()
    {
        // Setting SoundStatus to OFF before the load mutes the play level from its start.
        PlayerPrefs.SetString("SoundStatus", "OFF");
        Load(2);
        Assert.Equal(0, AudioListener.volume);
    }
}
