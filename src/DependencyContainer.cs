using System;
using System.Collections.Generic;

/// <summary>
/// Maps an interface to the scene type that implements it, for Singleton.
/// </summary>
public static class DependencyContainer
{
    private static readonly Dictionary<Type, Type> _implementations = new();

    public static void Register(Type contract, Type implementation)
    {
        _implementations[contract] = implementation;
    }

    /// <summary>
    /// A type that was not registered stands for itself.
    /// </summary>
    public static Type Resolve(Type contract) =>
        _implementations.TryGetValue(contract, out var implementation) ? implementation : contract;
}
