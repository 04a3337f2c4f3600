// Stand-in for the Unity engine: the input of one frame, set by the host before the frame runs.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only three keys exist, unlike Unity's full KeyCode; they map to the names left, right and
    /// space.
    /// </summary>
    public enum KeyCode
    {
        LeftArrow,
        RightArrow,
        Space
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static readonly HashSet<string> held = new HashSet<string>();
        public static readonly HashSet<string> pressed = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool mouseHeld;
        public static bool mouseReleased;
        public static Vector3 mousePosition;
        public static Touch? touch;

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(Name(key));
        }

        public static bool GetKeyDown(string name)
        {
            return pressed.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(Name(key));
        }

        public static bool GetButtonDown(string name)
        {
            return pressed.Contains(name);
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseReleased;
        }

        public static int touchCount
        {
            get { return touch == null ? 0 : 1; }
        }

        /// <summary>
        /// The index is ignored and the one touch is returned for any index, unlike Unity, which
        /// checks the index.
        /// </summary>
        public static Touch GetTouch(int index)
        {
            return touch.Value;
        }

        public static float GetAxis(string name)
        {
            return axes.TryGetValue(name, out float value) ? value : 0;
        }

        internal static void ClearFrame()
        {
            held.Clear();
            pressed.Clear();
            axes.Clear();
            mouseHeld = mouseReleased = false;
            touch = null;
        }

        static string Name(KeyCode key)
        {
            return key == KeyCode.LeftArrow ? "left" : key == KeyCode.RightArrow ? "right" : "space";
        }
    }
}
