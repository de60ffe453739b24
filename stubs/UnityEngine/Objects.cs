// A stand-in for the Unity engine, which can't run here: its objects, components, scene lookups and
// attributes, plain, with only the members that the game and its host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // as in Unity, == alone treats an object of an unloaded scene as null
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static bool operator ==(Object x, Object y) => IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);
        private static bool IsNull(Object o) => o is null || o.destroyed;

        public override string ToString() => name;

        /// <summary>The first component of the type on an active object of the loaded scene; as in Unity, an interface finds none.</summary>
        public static Object FindFirstObjectByType(Type type) => typeof(Object).IsAssignableFrom(type)
            ? Engine.Scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType)
            : null;

        public static T FindFirstObjectByType<T>() where T : Object => (T)FindFirstObjectByType(typeof(T));

        /// <summary>
        /// Copies the object with its children and components into the scene, under parent. References
        /// inside the original point into the copy; a copied Button starts with no listeners.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            var copy = Copy(root, copies);
            copy.name = root.name + "(Clone)";
            copy.transform.SetParent(parent);
            foreach (var pair in copies.Where(p => p.Key is Component))
                CopySerializedFields(pair.Key, pair.Value, copies);
            return (T)copies[original];
        }

        private static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name, original.transform.GetType());
            copies[original] = copy;
            foreach (var component in original.components)
                copies[component] = component is Transform ? copy.transform : copy.AddComponent(component.GetType());
            foreach (var child in original.transform.children)
                Copy(child.gameObject, copies).transform.SetParent(copy.transform);
            copy.SetActive(original.activeSelf);
            return copy;
        }

        // What Unity serializes is copied: public fields and [SerializeField] ones.
        private static void CopySerializedFields(Object from, Object to, Dictionary<Object, Object> copies)
        {
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                    {
                        var value = field.GetValue(from);
                        field.SetValue(to, value is Object o && copies.TryGetValue(o, out var copy) ? copy : value);
                    }
        }
    }
#pragma warning restore CS0660, CS0661

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();

        /// <summary>A new object of the loaded scene; a Transform type among components (RectTransform) replaces its Transform.</summary>
        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            var transformType = components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
            transform = (Transform)AddComponent(transformType);
            foreach (var type in components.Where(t => t != transformType))
                AddComponent(type);
            Engine.Scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T));
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new();

        public Vector3 position { get; set; }
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>Moves this object to the end of parent's children; null makes it a root.</summary>
        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
    }

    /// <summary>Art is a blank placeholder: a sprite is its name.</summary>
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
        public Color color = Color.white;
    }

    public class Camera : Component
    {
        /// <summary>The loaded scene's first active camera.</summary>
        public static Camera main => FindFirstObjectByType<Camera>();

        public float orthographicSize;

        /// <summary>An orthographic camera's world point under a screen pixel (from the bottom left).</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            var centre = transform.position;
            return new Vector3(
                centre.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                centre.y + (position.y - Screen.height / 2f) * unitsPerPixel,
                centre.z + position.z);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName;
        public string fileName;
        public int order;
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
