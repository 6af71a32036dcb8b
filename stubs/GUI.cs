// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUISkin, GUIStyle, Texture, Font):
// nothing is drawn; each call is recorded for the frame, and a button answers this frame's press.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Font : Object { }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
        public float fixedWidth, fixedHeight;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUIStyle horizontalSlider = new GUIStyle();
        public GUIStyle horizontalSliderThumb = new GUIStyle();
    }

    public enum ScaleMode { StretchToFill }

    /// <summary>One GUI call of the frame: its kind, rect, and text, texture name or style name.</summary>
    public class Drawn
    {
        public string kind, text, texture, style;
        public Rect rect;

        public override string ToString() =>
            string.Join(" ", new[] { kind, rect.ToString(), text, texture, style }.Where(s => !string.IsNullOrEmpty(s)));
    }

    public static class GUI
    {
        static bool pressUsed;

        public static GUISkin skin;

        /// <summary>What the last frame drew, in order.</summary>
        public static readonly List<Drawn> drawn = new List<Drawn>();

        internal static void BeginFrame()
        {
            drawn.Clear();
            pressUsed = false;
        }

        static void Record(string kind, Rect position, string text, Texture image, GUIStyle style) =>
            drawn.Add(new Drawn { kind = kind, rect = position, text = text, texture = image ? image.name : null, style = style?.name });

        public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text, null, style);

        public static void Box(Rect position, string text, GUIStyle style) => Record("Box", position, text, null, style);

        public static void DrawTexture(Rect position, Texture image) => Record("Texture", position, null, image, null);

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => DrawTexture(position, image);

        public static bool Button(Rect position, string text, GUIStyle style) => Pressed("Button", position, text, null, style);

        public static bool Button(Rect position, Texture image, GUIStyle style) => Pressed("Button", position, null, image, style);

        /// <summary>The first button under this frame's press takes it.</summary>
        static bool Pressed(string kind, Rect position, string text, Texture image, GUIStyle style)
        {
            Record(kind, position, text, image, style);
            if (pressUsed || !Input.pressed || !position.Contains(Input.pressPoint))
                return false;
            return pressUsed = true;
        }
    }
}
