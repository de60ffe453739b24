// A stand-in for Unity's UI package, its events and event system, and TextMeshPro, which can't run
// here: plain, with only the members that the game and its host call.
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction _listeners;

        public void AddListener(UnityAction call) => _listeners += call;
        public void Invoke() => _listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        // A property, so Instantiate leaves a copy's listeners out, as Unity leaves those added at run time.
        public UnityEvent onClick { get; } = new();
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class HorizontalLayoutGroup : MonoBehaviour { }

    public class GridLayoutGroup : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current => FindFirstObjectByType<EventSystem>();

        /// <summary>Whether the host put the pointer over the UI this frame.</summary>
        public bool IsPointerOverGameObject() => Input.pointerOverUi;
    }
}

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text = "";
    }

    public class TMP_InputField : MonoBehaviour
    {
        public string text = "";
    }
}
