/*
 * Runs a subclass's InitializeSelf at most once. The flag is set before the call, so repeat or
 * reentrant calls return at once and a failed setup is never retried.
 */
using UnityEngine;

public abstract class InitializedBase : MonoBehaviour
{
    protected bool _initialized = false;

    public void Initialize()
    {
        if (_initialized)
            return;

        _initialized = true;
        InitializeSelf();
    }

    protected abstract void InitializeSelf();
}
