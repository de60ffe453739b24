// A stand-in for the Unity engine, which can't run here: its scene, frame loop and input, played by
// the host (example/) as Unity plays them. The host loads a scene, builds its objects, calls Awake,
// then runs a frame for each input of the player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> Scene = new();

        private static readonly Dictionary<(Type, string), MethodInfo> _messages = new();

        /// <summary>Starts a fresh, empty scene; the old one's objects are unloaded and compare equal to null.</summary>
        public static void LoadScene()
        {
            foreach (var go in Scene)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }

            Scene = new();
        }

        /// <summary>Takes an object and its children out of the scene: an asset, a prefab that Instantiate copies.</summary>
        public static void MakePrefab(GameObject root)
        {
            root.transform.SetParent(null);
            Scene.RemoveAll(go =>
            {
                for (var t = go.transform; t is not null; t = t.parent)
                    if (t == root.transform)
                        return true;
                return false;
            });
        }

        /// <summary>Calls Awake on the scene's active behaviours, once the scene is built.</summary>
        public static void Awake() => Send("Awake");

        /// <summary>
        /// One frame: a key down and held, a mouse button down, the scroll and whether the pointer is
        /// over the UI hold for this frame alone; the UI event (a click) runs, then Update on each
        /// active behaviour.
        /// </summary>
        public static void Frame(KeyCode? key = null, int mouseButton = -1, float scroll = 0, bool pointerOverUi = false, Action uiEvent = null)
        {
            Input.key = key;
            Input.mouseButton = mouseButton;
            Input.scroll = scroll;
            Input.pointerOverUi = pointerOverUi;
            if (uiEvent != null)
                Run(uiEvent.Method, uiEvent.Target);
            Send("Update");
            Input.key = null;
            Input.mouseButton = -1;
            Input.scroll = 0;
            Input.pointerOverUi = false;
        }

        private static void Send(string message)
        {
            foreach (var behaviour in Scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
            {
                var key = (behaviour.GetType(), message);
                if (!_messages.TryGetValue(key, out var method))
                    _messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (method != null && behaviour.gameObject.activeInHierarchy)
                    Run(method, behaviour);
            }
        }

        // As in Unity, an exception in the game's code is logged and the frame goes on.
        private static void Run(MethodInfo method, object target)
        {
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public enum KeyCode { Alpha1, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        internal static KeyCode? key;
        internal static int mouseButton = -1;
        internal static float scroll;
        internal static bool pointerOverUi;

        /// <summary>The pointer's screen pixel, from the bottom left; the host moves it and it stays.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => Input.key == key;
        public static bool GetKeyDown(KeyCode key) => Input.key == key;
        public static bool GetMouseButtonDown(int button) => mouseButton == button;
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scroll : 0f;
    }

    /// <summary>Set by the host.</summary>
    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    /// <summary>Set by the host.</summary>
    public static class Time
    {
        public static float deltaTime { get; set; }
    }
}
