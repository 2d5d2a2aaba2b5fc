// Stand-in for the Unity engine: keyboard, mouse, buttons and touches, fed by the host (Input.Set*).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds the key, mouse, button and touch state that scripts read through Unity's Input API.
    /// The host queues changes with the Set methods, and BeginFrame applies them once per frame,
    /// keeping the previous frame's state for the Down and Up queries. KeyCode lists only part of
    /// Unity's keys, with Unity's numeric values.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Touch(TouchPhase phase, Vector2 position) { this.phase = phase; this.position = position; }
        public TouchPhase phase { get; set; }
        /// <summary>Screen pixels, bottom-left origin.</summary>
        public Vector2 position { get; set; }
    }

    /// <summary>
    /// Host calls queue changes; each Step applies at most one change per key, button or mouse button,
    /// so a press and release queued between two steps show up on two frames.
    /// </summary>
    public static class Input
    {
        struct MouseEvent { public float x, y; public bool down; }

        static readonly Queue<MouseEvent> mouseQueue = new Queue<MouseEvent>();
        static float mx, my;                 // pixels, top-left origin
        static bool mouseDown, mouseDownPrev;
        static readonly Dictionary<KeyCode, Queue<bool>> keyQueue = new Dictionary<KeyCode, Queue<bool>>();
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysPrev = new HashSet<KeyCode>();
        static readonly Dictionary<string, Queue<bool>> buttonQueue = new Dictionary<string, Queue<bool>>();
        static HashSet<string> buttons = new HashSet<string>(), buttonsPrev = new HashSet<string>();
        static readonly Queue<Touch[]> touchQueue = new Queue<Touch[]>();
        static Touch[] current = new Touch[0];
        static Vector2 dragLast;

        // ---- host side ----

        /// <summary>x, y in screen pixels with top-left origin; applies from the next Step.</summary>
        public static void SetMouse(float x, float y, bool down) { mouseQueue.Enqueue(new MouseEvent { x = x, y = y, down = down }); }

        public static void SetKey(KeyCode key, bool down) { Enqueue(keyQueue, key, down); }
        public static void SetButton(string name, bool down) { Enqueue(buttonQueue, name, down); }
        public static void SetTouches(params Touch[] touches) { touchQueue.Enqueue((Touch[])(touches ?? new Touch[0]).Clone()); }

        static void Enqueue<K>(Dictionary<K, Queue<bool>> queues, K key, bool down)
        {
            if (!queues.TryGetValue(key, out Queue<bool> q)) queues[key] = q = new Queue<bool>();
            q.Enqueue(down);
        }

        // Runtime.Step calls this first in each frame.
        internal static void BeginFrame()
        {
            float oldX = mx, oldY = my;
            mouseDownPrev = mouseDown;
            bool changed = false;
            while (mouseQueue.Count > 0)
            {
                MouseEvent e = mouseQueue.Peek();
                if (e.down != mouseDown)
                {
                    if (changed) break;
                    changed = true;
                    mouseDown = e.down;
                }
                mx = e.x; my = e.y;
                mouseQueue.Dequeue();
            }
            keysPrev = new HashSet<KeyCode>(keys);
            Apply(keyQueue, keys);
            buttonsPrev = new HashSet<string>(buttons);
            Apply(buttonQueue, buttons);
            if (touchQueue.Count > 0) current = touchQueue.Dequeue();
            TrackDrag(oldX, oldY);
        }

        // The first touch, else the held mouse: where the press began and how far it moved this frame.
        static void TrackDrag(float oldX, float oldY)
        {
            DragDelta = Vector2.zero;
            if (current.Length > 0)
            {
                var p = new Vector2(current[0].position.x, Screen.height - current[0].position.y);
                if (current[0].phase == TouchPhase.Began) DragStart = p;
                else DragDelta = p - dragLast;
                dragLast = p;
            }
            else if (mouseDown && !mouseDownPrev) DragStart = new Vector2(mx, my);
            else if (mouseDownPrev) DragDelta = new Vector2(mx - oldX, my - oldY);
        }

        static void Apply<K>(Dictionary<K, Queue<bool>> queues, HashSet<K> held)
        {
            foreach (var pair in queues)
            {
                Queue<bool> q = pair.Value;
                bool changed = false;
                while (q.Count > 0)
                {
                    bool down = q.Peek();
                    if (down != held.Contains(pair.Key))
                    {
                        if (changed) break;
                        changed = true;
                        if (down) held.Add(pair.Key); else held.Remove(pair.Key);
                    }
                    q.Dequeue();
                }
            }
        }

        internal static void ResetState()
        {
            mouseQueue.Clear(); keyQueue.Clear(); buttonQueue.Clear(); touchQueue.Clear();
            mx = my = 0; mouseDown = mouseDownPrev = false;
            keys = new HashSet<KeyCode>(); keysPrev = new HashSet<KeyCode>();
            buttons = new HashSet<string>(); buttonsPrev = new HashSet<string>();
            current = new Touch[0];
            DragStart = DragDelta = dragLast = Vector2.zero;
        }

        internal static bool MouseUpThisFrame { get { return !mouseDown && mouseDownPrev; } }
        internal static Vector2 MousePixel { get { return new Vector2(mx, my); } }
        /// <summary>A drag in pixels, top-left origin: where it began, and its move this frame.</summary>
        internal static Vector2 DragStart, DragDelta;

        // ---- Unity API ----

        public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 ? mouseDown : keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyCode.Mouse0 ? mouseDown && !mouseDownPrev : keys.Contains(key) && !keysPrev.Contains(key);
        }
        public static bool GetKeyUp(KeyCode key)
        {
            return key == KeyCode.Mouse0 ? MouseUpThisFrame : !keys.Contains(key) && keysPrev.Contains(key);
        }

        /// <summary>
        /// Only button 0 is ever pressed here; Unity also reports the right (1) and middle (2)
        /// mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown && !mouseDownPrev; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && MouseUpThisFrame; }

        /// <summary>Set by SetButton; "Fire1" also follows mouse 0 and "Jump" the Space key.</summary>
        public static bool GetButton(string buttonName)
        {
            // A name that was never set just gives false here, while Unity throws for a button not
            // defined in its Input Manager. Fire1 follows only mouse 0 here, not Left Ctrl as
            // well, as Unity's default setup does.
            return buttons.Contains(buttonName) || (buttonName == "Fire1" && mouseDown) || (buttonName == "Jump" && keys.Contains(KeyCode.Space));
        }
        public static bool GetButtonDown(string buttonName)
        {
            return (buttons.Contains(buttonName) && !buttonsPrev.Contains(buttonName))
                || (buttonName == "Fire1" && GetMouseButtonDown(0))
                || (buttonName == "Jump" && GetKeyDown(KeyCode.Space));
        }

        /// <summary>Bottom-left origin, as in Unity.</summary>
        public static Vector3 mousePosition { get { return new Vector3(mx, Screen.height - my, 0f); } }

        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
    }
}
