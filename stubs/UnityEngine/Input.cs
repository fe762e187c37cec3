// Stand-in for the Unity engine's input, on-screen GUI and camera, as the game's scripts read them.
// The host presses and releases keys, clicks at screen points and makes one-frame touch swipes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Space, A, D, S, W }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static Touch[] touches = new Touch[0];
        static bool mouseDown;

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount { get { return touches.Length; } }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
        public static Touch GetTouch(int index) { return touches[index]; }

        public static void Press(KeyCode key) { held.Add(key); }

        /// <summary>GetKeyUp answers true in the next frame.</summary>
        public static void Release(KeyCode key)
        {
            if (held.Remove(key))
                released.Add(key);
        }

        /// <summary>The mouse goes down at the screen point (y from the bottom) in the next frame.</summary>
        public static void Click(Vector3 point)
        {
            mousePosition = point;
            mouseDown = true;
        }

        public static void Swipe(Vector2 delta)
        {
            touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = delta } };
        }

        internal static void EndFrame()
        {
            mouseDown = false;
            released.Clear();
            touches = new Touch[0];
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
        }
    }

    public static class GUI
    {
        /// <summary>What the last frame drew: boxes and buttons, GUI y counting from the top.</summary>
        public static readonly List<(Rect rect, string text, bool button)> drawn = new List<(Rect, string, bool)>();

        public static void Box(Rect position, string text)
        {
            drawn.Add((position, text, false));
        }

        /// <summary>True on the frame the mouse goes down inside the button.</summary>
        public static bool Button(Rect position, string text)
        {
            drawn.Add((position, text, true));
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
    }

    /// <summary>An orthographic camera looking along its transform's forward.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        float unit { get { return 2 * orthographicSize / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var r = transform.rotation;
            return new Ray(transform.position + r * Vector3.right * ((position.x - Screen.width / 2f) * unit)
                           + r * Vector3.up * ((position.y - Screen.height / 2f) * unit), r * Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var r = transform.rotation;
            var way = position - transform.position;
            return new Vector3(Vector3.Dot(way, r * Vector3.right) / unit + Screen.width / 2f,
                               Vector3.Dot(way, r * Vector3.up) / unit + Screen.height / 2f, Vector3.Dot(way, r * Vector3.forward));
        }
    }
}
