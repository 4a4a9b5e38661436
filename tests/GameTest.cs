using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine and the game keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh run of the game would: the game's static fields back at
/// their initial values; and it ends with no exception thrown by the game.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        foreach (var type in typeof(PlayerPref).Assembly.GetTypes())
        {
            if (type.ContainsGenericParameters || type.IsDefined(typeof(CompilerGeneratedAttribute))) continue;
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsLiteral && !field.IsInitOnly)
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            type.TypeInitializer?.Invoke(null, null);
        }
    }

    public virtual void Dispose()
    {
        Assert.Empty(Engine.Errors);
    }

    protected static string TextOf(Transform parent, string child)
    {
        return parent.Find(child).GetComponent<Text>().text;
    }
}
