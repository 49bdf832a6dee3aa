/*
 * Checks the home screen's buttons and labels after Scenes.Home builds it. Settings such as blood,
 * sound and the high score come from Game. External actions, such as opening a store page,
 * quitting or showing a leaderboard, are observed only through the text the scripts print to the
 * captured log.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeTests : SceneTest {
    [Fact]
    public void HomeWakesWithTheBestLabelTheBloodButtonAndTheMenuEvent() {
        var home = Scenes.Home();
        Assert.Equal("", home.bestText.text);
        Assert.Equal(Game.bloodOnColor, home.bloodButton.GetComponent<Image>().color);
        // With blood on, the button shows the on colour but the label OFF, which is the action a
        // press would take.
        Assert.Equal("OFF", home.bloodButton.GetComponentInChildren<Text>().text);
        Assert.Contains("AppLovin event level: level_id=MenuGame", log.ToString());
        Game.HighScore = 42;
        // The label is set at wake-up, so a new Home is built to see the new high score.
        Assert.Equal("BEST: 42", Scenes.Home().bestText.text);
    }

    [Fact]
    public void BloodAndSoundButtonsToggleTheirSettings() {
        var home = Scenes.Home();
        home.bloodButton.onClick.Invoke();
        Assert.False(Game.BloodOn);
        Assert.Equal(Game.bloodOffColor, home.bloodButton.GetComponent<Image>().color);
        Assert.Equal("ON", home.bloodButton.GetComponentInChildren<Text>().text);
        home.soundButton.onClick.Invoke();
        Assert.False(Game.SoundOn);
        home.soundButton.onClick.Invoke();
        Assert.True(Game.SoundOn);
    }

    [Fact]
    public void RateAndMoreGamesOpenTheirAddressesAndPlayLoadsTheShop() {
        var home = Scenes.Home();
        home.rateButton.onClick.Invoke();
        home.btnMoreGame();
        Assert.Contains("https://play.google.com/store/apps/details?id=" + Application.identifier, log.ToString());
        Assert.Contains("market://search?q=pub:", log.ToString());
        home.playButton.onClick.Invoke();
        Assert.Equal("shop", SceneManager.GetActiveScene().name);
        // Loading the shop removes the home object, which Unity's == then reports as null.
        Assert.True(home == null);
    }

    [Fact]
    public void ExitOpensTheDialogWhoseNoHidesItAndYesQuits() {
        var home = Scenes.Home();
        home.exitButton.onClick.Invoke();
        Assert.True(home.exit.gameObject.activeSelf);
        home.exit.noButton.onClick.Invoke();
        Assert.False(home.exit.gameObject.activeSelf);
        home.exitButton.onClick.Invoke();
        // Reopening the dialog alone must not quit; only the Yes button prints the quit line.
        Assert.DoesNotContain("The game quits", log.ToString());
        home.exit.yesButton.onClick.Invoke();
        Assert.Contains("The game quits", log.ToString());
    }

    [Fact]
    public void LeaderboardSignsInThenShows() {
        Scenes.Home().BtnLeaderBoard();
        // Pressing the leaderboard button while signed out is expected to sign in first.
        Assert.True(Social.localUser.authenticated);
        Assert.Contains("The leaderboard is shown", log.ToString());
    }
}
