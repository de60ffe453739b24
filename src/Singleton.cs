using UnityEngine;

/// <summary>
/// The loaded scene's one object of T, or for an interface, of the type registered for it.
/// </summary>
public static class Singleton<T> where T : class
{
    private static Object _instance;

    public static T Instance
    {
        get
        {
            // An object of an unloaded scene compares equal to null, so a new scene is searched again.
            if (_instance == null)
                _instance = Object.FindFirstObjectByType(DependencyContainer.Resolve(typeof(T)));

            return _instance as T;
        }
    }
}
