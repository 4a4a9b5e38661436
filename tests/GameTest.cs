using System;
using System.Linq;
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
    // The game's static fields as a fresh process holds them, read before any test runs.
    static readonly FieldInfo[] statics = typeof(PlayerPref).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters && !t.IsDefined(typeof(CompilerGeneratedAttribute)))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
    static readonly object[] initial = statics.Select(f => f.GetValue(null)).ToArray();

    protected GameTest()
    {
        for (int i = 0; i < statics.Length; i++) statics[i].SetValue(null, initial[i]);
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
