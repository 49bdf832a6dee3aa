/*
 * Runs single gameplay and UI components through the stepped engine and checks what they show or
 * change. Each test builds a component on an inactive object, fills its serialized fields by
 * reflection or directly, then activates it so its wake-up code sees them. Engine.Step and Frames
 * advance time. Game settings, PlayerPrefs and the scene manager carry the state the components
 * read or write.
 */
using System;
using System.Collections.Generic;
using BraveLin;
using BriviLia;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : SceneTest {
    [Fact]
    public void LightFadeDimsToZeroInAboutLifeSecondsAndDestroysTheObject() {
        var fade = Inactive<QuasatecLightFade>();
        var light = fade.gameObject.AddComponent<Light>();
        light.intensity = 2;
        fade.gameObject.SetActive(true);
        Engine.Step(0.05f);
        Engine.Step(0.05f);
        // Two 0.05 s steps take intensity from 2 to 1, a fall of 10 per second, so it reaches zero
        // near 0.2 s. The object still exists after 0.15 s and is gone by 0.25 s.
        Assert.Equal(1, light.intensity, 3);
        Engine.Step(0.05f);
        Assert.True(fade != null);
        Engine.Step(0.05f);
        Engine.Step(0.05f);
        Assert.True(fade == null);
    }

    [Fact]
    public void LineArcRunsFromStartTargetToEndTarget() {
        var arc = Inactive<LineArc>();
        var line = arc.gameObject.AddComponent<LineRenderer>();
        arc.startTarget = new GameObject("start").transform;
        arc.startTarget.position = new Vector3(1, 2, 0);
        arc.endTarget = new GameObject("end").transform;
        arc.endTarget.position = new Vector3(11, 4, 0);
        arc.gameObject.SetActive(true);
        Engine.Step();
        // The line has twenty-one points, indices 0 to 20, with the first on the start target and
        // the last on the end target.
        Assert.Equal(21, line.positionCount);
        Assert.Equal(new Vector3(1, 2, 0), line.GetPosition(0));
        Assert.Equal(11, line.GetPosition(20).x, 3);
        Assert.Equal(4, line.GetPosition(20).y, 3);
    }

    [Fact]
    public void BackgroundColorPicksTheColorOfTheDayOfTheMonth() {
        var background = Inactive<BackgroundColor>();
        var sprite = background.gameObject.AddComponent<SpriteRenderer>();
        background.colors = new[] { Color.red, Color.blue, new Color(0, 1, 0) };
        background.gameObject.SetActive(true);
        // The day of the month modulo the three colours picks the entry. On day 14, for example,
        // 14 % 3 = 2 selects the green one.
        Assert.Equal(background.colors[DateTime.Now.Day % 3], sprite.color);
    }

    [Fact]
    public void NameDialogWarnsOnATwoLetterNameSavesALongerOneAndHidesEachTimeItIsShown() {
        var dialog = Inactive<GetNameDialog>();
        GameObject Child(string name) {
            var g = new GameObject(name);
            g.transform.SetParent(dialog.transform);
            return g;
        }
        var ok = Child("ok").AddComponent<Button>();
        var input = Child("input").AddComponent<InputField>();
        var warning = Child("warning");
        Fill(dialog, "okButton", ok);
        Fill(dialog, "closeButton", Child("close").AddComponent<Button>());
        Fill(dialog, "nameInputField", input);
        Fill(dialog, "content", Child("content").transform);
        Fill(dialog, "noticeWarning", warning);
        Fill(dialog, "updateInfoText", Child("info").transform);
        dialog.Show();
        input.text = "Al";
        ok.onClick.Invoke();
        // A two-letter name is refused and shows the warning. Editing the text again is expected
        // to hide it.
        Assert.True(warning.activeSelf);
        input.text = "Alice";
        Assert.False(warning.activeSelf);
        ok.onClick.Invoke();
        Assert.Equal("Alice", Game.PlayerName);
        Frames(45);
        // After a valid save the dialog stays up for at least 45 frames and is hidden by frame 60.
        Assert.True(dialog.gameObject.activeSelf);
        Frames(15);
        Assert.False(dialog.gameObject.activeSelf);
        // Showing the dialog again and saving again must hide it within 60 frames, so the delay
        // restarts on each show.
        dialog.Show();
        input.text = "Bob";
        ok.onClick.Invoke();
        Assert.Equal("Bob", Game.PlayerName);
        Frames(60);
        Assert.False(dialog.gameObject.activeSelf);
    }

    [Fact]
    public void CoinTextShowsGoldAndFollowsItUntilDestroyed() {
        Game.Gold = 40;
        var coins = Inactive<CoinText>();
        coins.coinText = coins.gameObject.AddComponent<Text>();
        coins.ani = coins.gameObject.AddComponent<Animator>();
        coins.gameObject.SetActive(true);
        Assert.Equal("40", coins.coinText.text);
        Input.keysDown.Add(KeyCode.U);
        Engine.Step();
        // Holding U for one frame adds 10 gold, from 40 to 50, and both the label and the Collect
        // animator flag follow.
        Assert.Equal(50, Game.Gold);
        Assert.Equal("50", coins.coinText.text);
        Assert.True(coins.ani.GetBool("Collect"));
        UnityEngine.Object.Destroy(coins.gameObject);
        Game.Gold = 0;
        // Once the object is destroyed, a later change of gold no longer touches the label.
        Assert.Equal("50", coins.coinText.text);
    }

    [Fact]
    public void GameSettingsKeepTheirDefaultsAndRaiseTheirEvents() {
        Assert.True(Game.BloodOn);
        Assert.True(Game.SoundOn);
        bool? sound = null;
        int? gold = null;
        Action<bool> onSound = s => sound = s;
        Action<int> onGold = g => gold = g;
        Game.OnSoundChanged += onSound;
        Game.OnGoldChanged += onGold;
        Game.SoundOn = false;
        PlayerPrefs.SetInt("GOLD_MINE", 30);
        Game.Instance.NotifyInformationToUI();
        // The events are static members of Game, so the handlers are detached again once they have
        // fired.
        Game.OnSoundChanged -= onSound;
        Game.OnGoldChanged -= onGold;
        Assert.False(Game.SoundOn);
        Assert.Equal(false, sound);
        // NotifyInformationToUI reads the gold saved under GOLD_MINE and raises the gold event
        // with that value.
        Assert.Equal(30, gold);
    }

    [Fact]
    public void TestSocialTurnsBlueOnceSignedIn() {
        var panel = new GameObject("social");
        var image = panel.AddComponent<Image>();
        panel.AddComponent<TestSocial>();
        Engine.Step();
        // The image is red while the local user is not signed in and turns blue from the step
        // after authentication.
        Assert.Equal(Color.red, image.color);
        Social.localUser.Authenticate(success => { });
        Engine.Step();
        Assert.Equal(Color.blue, image.color);
    }

    [Fact]
    public void TestMutilTouchLogsBeganForANewTouch() {
        new GameObject("touch").AddComponent<TestMutilTouch>();
        Input.touches.Add(new Touch { phase = TouchPhase.Began });
        Engine.Step();
        Assert.Contains("Began", log.ToString());
    }

    [Fact]
    public void VScenesManagerLoadsTheNamedScene() {
        VScenesManager.LoadSceneAsync(VScenesManager.Shop);
        // The load completes at once in this engine, so the active scene can be checked on the
        // next line.
        Assert.Equal("shop", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HealthBarFollowsItsUnitsHealth() {
        var bar = Inactive<HealthBar>();
        var fill = bar.gameObject.AddComponent<Image>();
        Fill(bar, "fillImage", fill);
        bar.gameObject.SetActive(true);
        var unit = Inactive<BaseUnit>();
        Fill(unit, "healthMax", 120);
        unit.gameObject.SetActive(true);
        bar.SetUnit(unit);
        unit.TakeDamage(90);
        // 90 damage from a maximum of 120 leaves 30, and 30 / 120 = 0.25 is the fill amount.
        Assert.Equal(0.25f, fill.fillAmount);
    }

    [Fact]
    public void ArcadePanelSavesTheChosenLevelAndLoadsTheMap() {
        var panel = Inactive<TestArcadePanel>();
        var dropdown = panel.gameObject.AddComponent<Dropdown>();
        var test = panel.gameObject.AddComponent<Button>();
        Fill(panel, "dropDown", dropdown);
        Fill(panel, "testButton", test);
        Fill(panel, "datas", new List<Dropdown.OptionData> { new Dropdown.OptionData("Boss") });
        panel.gameObject.SetActive(true);
        // The dropdown is expected to hold 26 options, with option 5 labelled 5.
        Assert.Equal(26, dropdown.options.Count);
        Assert.Equal("5", dropdown.options[5].text);
        dropdown.value = 5;
        test.onClick.Invoke();
        Assert.Equal("MapSelect", SceneManager.GetActiveScene().name);
        // Choosing option 5 saves 5 as MapGame's current level and loads MapSelect.
        Assert.Equal(5, Singleton<MapGame>.Instance.CurentLevel.Value);
    }
}
