/*
 * Tests the BraveLin and DevOne helpers, one behaviour per test: a key-backed int setting, an
 * event dispatcher, two singleton bases and an object pool. Each test builds its objects directly
 * on the engine that SceneTest resets. Components are activated only after their fields are set,
 * so their Awake sees them. Scene loads inside a test check what survives a load.
 */
using System;
using System.Collections.Generic;
using BraveLin;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BraveLinTests : SceneTest {
    /// <summary>
    /// Counts InitInAwake calls so the test can tell that the singleton base runs it once for the
    /// instance it keeps.
    /// </summary>
    public class Counter : DevOne.Patterns.Singleton<Counter> {
        public int inits;

        public override void InitInAwake() {
            inits++;
        }
    }

    [Fact]
    public void IntSaverKeepsItsValueUnderItsKeyAndRaisesOnValueChanged() {
        var saver = new IntSaver { KEY = "LEVEL", defaultValue = 3 };
        int raised = 0;
        saver.OnValueChanged += v => raised = v;
        Assert.Equal(3, saver.Value);
        saver.Value = 7;
        Assert.Equal(7, raised);
        // A new saver with the same key reads 7, so the value is stored under the key and not in
        // the instance.
        Assert.Equal(7, new IntSaver { KEY = "LEVEL" }.Value);
    }

    [Fact]
    public void DispatcherCallsListenersInOrderAndNoLongerARemovedOne() {
        var dispatcher = Dispatcher.Instance;
        // With no listeners registered, both posting and removing are expected to throw.
        // Assert.Throws matches the exact Exception type, not a subclass.
        Assert.Throws<Exception>(() => dispatcher.PostEvent(EventID.None, null));
        Assert.Throws<Exception>(() => dispatcher.RemoveListener(EventID.None, (c, o) => { }));
        var calls = new List<string>();
        Action<Component, object> first = (c, o) => calls.Add("first " + o);
        dispatcher.RegisterListener(EventID.None, first);
        dispatcher.RegisterListener(EventID.None, (c, o) => calls.Add("second " + o));
        dispatcher.PostEvent(EventID.None, 1);
        dispatcher.RemoveListener(EventID.None, first);
        dispatcher.PostEvent(EventID.None, 2);
        // The second post reaches only the remaining lambda. Listeners therefore run in
        // registration order, and removal works by delegate reference.
        Assert.Equal(new[] { "first 1", "second 1", "second 2" }, calls);
    }

    [Fact]
    public void BraveLinSingletonIsCreatedOnDemandKeptAcrossALoadAndUnique() {
        var game = Game.Instance;
        SceneManager.LoadScene(VScenesManager.Home);
        Assert.True(game != null);
        var copy = new GameObject("copy").AddComponent<Game>();
        // Unity's overloaded == makes a destroyed component compare equal to null, which is how
        // the test sees the duplicate removed.
        Assert.True(copy == null);
        Assert.Same(game, Game.Instance);
    }

    [Fact]
    public void DevOneSingletonSetsInstanceAndRunsInitInAwakeOnce() {
        Assert.True(Counter.Instance == null);
        var first = new GameObject("first").AddComponent<Counter>();
        var second = new GameObject("second").AddComponent<Counter>();
        Assert.Same(first, Counter.Instance);
        Assert.Equal(1, first.inits);
        Assert.True(second == null);
    }

    [Fact]
    public void DevPoolingPreCreatesInactiveCopiesReusesThemAndGrows() {
        var pooling = Inactive<DevPooling>();
        var setup = new PoolSetup { prefab = new GameObject("Bullet"), InitAwake = true, InitNumber = 2 };
        pooling.pools.Add(setup);
        // The setup is added while the object is inactive, so the pool's Awake finds it and
        // pre-creates InitNumber copies.
        pooling.gameObject.SetActive(true);
        Assert.Equal(2, setup.pools.Count);
        Assert.All(setup.pools, g => Assert.False(g.activeSelf));
        var bullet = setup.GetObject();
        Assert.Same(setup.pools[0], bullet);
        bullet.DePooling();
        Assert.Same(bullet, setup.GetObject());
        setup.GetObject();
        // Both copies are in use, so this call has to grow the pool from 2 to 3 with a new, active
        // clone.
        var grown = setup.GetObject();
        Assert.Equal(3, setup.pools.Count);
        Assert.Equal("Bullet(Clone)", grown.name);
        Assert.True(grown.activeSelf);
    }

    [Fact]
    public void APersistingPoolKeepsItsObjectsAcrossALoad() {
        var pooling = Inactive<DevPooling>();
        Fill(pooling, "DestroyOnLoad", false);
        var setup = new PoolSetup { prefab = new GameObject("Bullet"), InitAwake = true, InitNumber = 1 };
        // This setup has no InitAwake, so the next assert checks that it still hands out an object
        // on demand.
        var uninitialised = new PoolSetup { prefab = setup.prefab };
        pooling.pools.Add(setup);
        pooling.pools.Add(uninitialised);
        pooling.gameObject.SetActive(true);
        Assert.True(uninitialised.GetObject() != null);
        setup.GetObject().DePooling();
        SceneManager.LoadScene(VScenesManager.Home);
        Assert.True(setup.GetObject() != null);
    }
}
