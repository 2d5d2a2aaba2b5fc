// Stand-in for the Unity engine: immediate-mode GUI that records what it draws and answers taps; Screen; GUISkin.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for Unity's immediate-mode GUI: each control call adds a Record to Drawn, placed
    /// through GUI.matrix and the offsets and clip rects of open groups, scroll views and windows,
    /// while Button, Toggle and scroll views read taps and drags from Input. Screen always reports
    /// 800 by 480 pixels here, unlike Unity, which reports the real display size.
    /// </summary>
    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle();
        public GUIStyle button = new GUIStyle();
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        /// <summary>One control drawn in the last frame: Pixels in screen pixels, top-left origin.</summary>
        public class Record
        {
            public string Kind;
            public string Caption;
            public Rect Pixels;
            /// <summary>GUI.enabled when it was drawn: a disabled control ignores taps.</summary>
            public bool Enabled;
            public override string ToString() { return Kind + " \"" + Caption + "\" " + Pixels; }
        }

        public delegate void WindowFunction(int id);

        public static readonly List<Record> Drawn = new List<Record>();

        static readonly GUISkin defaultSkin = new GUISkin { name = "Default" };
        static GUISkin mSkin = defaultSkin;
        static Matrix4x4 mMatrix = Matrix4x4.identity;
        // Offsets (GUI units) and clip rectangles (pixels) of open groups, scroll views and windows.
        static readonly List<Vector2> offsets = new List<Vector2>();
        static readonly List<Rect> clips = new List<Rect>();
        static bool tapUsed;

        public static Matrix4x4 matrix { get { return mMatrix; } set { mMatrix = value; } }
        /// <summary>Carries over to later controls.</summary>
        public static bool enabled { get; set; } = true;
        public static GUISkin skin { get { return mSkin; } set { mSkin = value == null ? defaultSkin : value; } }

        internal static void ResetState()
        {
            Drawn.Clear();
            BeginCall();
        }

        // Runtime.Step calls this each frame before any OnGUI.
        internal static void BeginFrame()
        {
            Drawn.Clear();
            tapUsed = false;
        }

        // Before each script's OnGUI: state does not carry over between scripts.
        internal static void BeginCall()
        {
            mMatrix = Matrix4x4.identity;
            enabled = true;
            mSkin = defaultSkin;
            offsets.Clear();
            clips.Clear();
        }

        static Vector2 Offset { get { return offsets.Count == 0 ? Vector2.zero : offsets[offsets.Count - 1]; } }

        static Rect ToPixels(Rect r)
        {
            Vector2 o = Offset;
            Vector2 a = mMatrix.MapPoint(r.x + o.x, r.y + o.y);
            Vector2 b = mMatrix.MapPoint(r.x + r.width + o.x, r.y + r.height + o.y);
            return new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y));
        }

        static bool Visible(Rect px)
        {
            if (clips.Count == 0) return true;
            Rect c = clips[clips.Count - 1];
            return px.x <= c.x + c.width && px.x + px.width >= c.x && px.y <= c.y + c.height && px.y + px.height >= c.y;
        }

        static Rect Draw(string kind, string caption, Rect r)
        {
            Rect px = ToPixels(r);
            if (Visible(px)) Drawn.Add(new Record { Kind = kind, Caption = caption ?? "", Pixels = px, Enabled = enabled });
            return px;
        }

        // True once per frame for the first enabled control under a released tap.
        static bool Tapped(Rect r)
        {
            if (tapUsed || !enabled || !Input.MouseUpThisFrame) return false;
            Vector2 p = Input.MousePixel;
            if (clips.Count > 0 && !clips[clips.Count - 1].Contains(p)) return false;
            Vector2 g = mMatrix.UnmapPoint(p.x, p.y);
            Vector2 o = Offset;
            if (!r.Contains(new Vector2(g.x - o.x, g.y - o.y))) return false;
            tapUsed = true;
            return true;
        }

        static void Push(Rect r, Vector2 contentOffset)
        {
            Rect px = ToPixels(r);
            if (clips.Count > 0)
            {
                Rect c = clips[clips.Count - 1];
                float x0 = Math.Max(px.x, c.x), y0 = Math.Max(px.y, c.y);
                float x1 = Math.Min(px.x + px.width, c.x + c.width), y1 = Math.Min(px.y + px.height, c.y + c.height);
                px = new Rect(x0, y0, Math.Max(0, x1 - x0), Math.Max(0, y1 - y0));
            }
            clips.Add(px);
            offsets.Add(Offset + contentOffset);
        }

        static void Pop()
        {
            if (offsets.Count == 0) { Runtime.EngineError("GUI: EndGroup/EndScrollView without a matching Begin"); return; }
            offsets.RemoveAt(offsets.Count - 1);
            clips.RemoveAt(clips.Count - 1);
        }

        public static bool Button(Rect position, string text)
        {
            Draw("Button", text, position);
            return Tapped(position);
        }

        /// <summary>Answers a released tap, like Button.</summary>
        public static bool RepeatButton(Rect position, string text)
        {
            Draw("RepeatButton", text, position);
            return Tapped(position);
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            if (Tapped(position)) value = !value;
            Draw("Toggle", (text ?? "") + (value ? " [on]" : " [off]"), position);
            return value;
        }

        public static void Label(Rect position, string text) { Draw("Label", text, position); }
        public static void Box(Rect position, string text) { Draw("Box", text, position); }

        /// <summary>
        /// The text comes back unchanged, so typing never edits it here, unlike Unity's TextField,
        /// which applies keyboard input; maxLength is ignored.
        /// </summary>
        public static string TextField(Rect position, string text) { Draw("TextField", text, position); return text; }
        public static string TextField(Rect position, string text, int maxLength) { return TextField(position, text); }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image != null) Draw("Texture", image.name, position);
        }

        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
        {
            if (image != null) Draw("Texture", image.name, position);
        }

        /// <summary>
        /// Returns value unchanged and ignores the two ends, so a drag never moves it, unlike
        /// Unity's sliders.
        /// </summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Draw("Slider", value.ToString(CultureInfo.InvariantCulture), position);
            return value;
        }

        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
        {
            Draw("Slider", value.ToString(CultureInfo.InvariantCulture), position);
            return value;
        }

        public static void BeginGroup(Rect position) { Push(position, new Vector2(position.x, position.y)); }
        public static void EndGroup() { Pop(); }

        /// <summary>
        /// A drag that began inside the view moves the scroll position, kept between 0 and the content
        /// less the visible rect. Contents are placed at position minus the view rect's origin minus it.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Push(position, Vector2.zero);
            Vector2 d = Input.DragDelta;
            if (d != Vector2.zero && clips[clips.Count - 1].Contains(Input.DragStart))
            {
                Vector2 g = mMatrix.UnmapPoint(d.x, d.y) - mMatrix.UnmapPoint(0, 0);
                scrollPosition = new Vector2(
                    Mathf.Clamp(scrollPosition.x - g.x, 0, Math.Max(0, viewRect.width - position.width)),
                    Mathf.Clamp(scrollPosition.y - g.y, 0, Math.Max(0, viewRect.height - position.height)));
            }
            offsets[offsets.Count - 1] += new Vector2(position.x - viewRect.x - scrollPosition.x, position.y - viewRect.y - scrollPosition.y);
            return scrollPosition;
        }
        public static void EndScrollView() { Pop(); }

        /// <summary>Draws the window and calls func with contents relative to the window rect.</summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Draw("Window", text, clientRect);
            Push(clientRect, new Vector2(clientRect.x, clientRect.y));
            int depth = offsets.Count;
            try { func?.Invoke(id); }
            finally
            {
                while (offsets.Count > depth) Pop();
                Pop();
            }
            return clientRect;
        }
    }
}
