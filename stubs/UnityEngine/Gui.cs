// Stand-in for the Unity engine, not the engine itself: screen, touches, textures and the immediate
// mode GUI, which records what it draws and lets a button take the host's click.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width, height;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>Touches in screen points, origin bottom left, as the host set them for this frame.</summary>
    public static class Input
    {
        public static int touchCount => Engine.touches.Count;
        public static Touch GetTouch(int index) => new Touch { position = Engine.touches[index] };
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

    /// <summary>One texture or button that an OnGUI pass drew.</summary>
    public record Drawn(string kind, string texture, Rect rect, float alpha)
    {
        public override string ToString() => $"{kind} {texture} {rect} alpha {alpha:0.##}";
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Color color;

        public static void DrawTexture(Rect position, Texture image) =>
            Engine.drawn.Add(new Drawn("DrawTexture", image?.name, position, color.a));

        /// <summary>True when the host's click of this frame lies in the rect and no button took it yet.</summary>
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            Engine.drawn.Add(new Drawn("Button", image?.name, position, color.a));
            if (Engine.click is not Vector2 click || !position.Contains(click))
                return false;
            Engine.click = null;
            return true;
        }
    }
}
