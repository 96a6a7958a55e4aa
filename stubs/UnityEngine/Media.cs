// Stand-in for the Unity engine, not the engine itself: sound, animation, light and the activity
// indicator each print one line saying what would be heard or seen.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Console.WriteLine($"{name} plays sound {clip?.name}");
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animation : Component
    {
        public void Play(string animation) => Console.WriteLine($"{name} plays animation {animation}");
    }

    public class Light : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                on = value;
                Console.WriteLine($"{name} light is {(value ? "on" : "off")}");
            }
        }
    }

    public enum AndroidActivityIndicatorStyle
    {
        Large
    }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
        }

        public static void StartActivityIndicator() => Console.WriteLine("Activity indicator shown");
    }
}
