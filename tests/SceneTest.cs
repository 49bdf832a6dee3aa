using System;
using System.IO;
using System.Reflection;
using UnityEngine;

// The engine's state is static, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine with nothing saved, and reads what the scripts print.
/// </summary>
public abstract class SceneTest {
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest() {
        Engine.Reset();
        Store.AnswerPaid(false);
        Console.SetOut(log);
    }

    /// <summary>
    /// An inactive object holding T, so that its serialized fields can be filled before it wakes.
    /// </summary>
    protected static T Inactive<T>() where T : Component {
        var g = new GameObject(typeof(T).Name);
        g.SetActive(false);
        return g.AddComponent<T>();
    }

    protected static void Fill(object target, string field, object value) {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    protected static void Frames(int count) {
        for (int i = 0; i < count; i++) {
            Engine.Step();
        }
    }
}
