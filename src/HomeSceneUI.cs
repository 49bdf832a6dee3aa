/*
 * Sets up the home menu. It wires the buttons, shows the best score and the blood toggle state
 * from Game, sends an AppLovin level event, and hides the AdMob banner when the noads pref is 1.
 * Play loads the shop scene, and sound and blood flip persistent settings. Exit, rate, more games
 * and leaderboard hand off to other objects or to store URLs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class HomeSceneUI : MonoBehaviour {
    public Button playButton;
    public Button exitButton;
    public Button soundButton;
    public Button rateButton;
    public Button bloodButton;
    public Text bestText;
    public Exit exit;
    public static int countUnityAds = 0;
    public static int countads = 0;
    void Awake() {
        playButton.onClick.AddListener(OnPlayButtonClicked);
        rateButton.onClick.AddListener(OnRateButtonClicked);
        exitButton.onClick.AddListener(OnExitButtonClicked);
        bloodButton.onClick.AddListener(OnBloodButtonClicked);
        soundButton.onClick.AddListener(OnSoundButtonClicked);
        // The best-score label stays empty until a nonzero high score exists.
        bestText.text = Game.HighScore != 0 ? "BEST: " + Game.HighScore : string.Empty;
        bloodButton.GetComponent<Image>().color = Game.BloodOn ? Game.bloodOnColor : Game.bloodOffColor;
        // The label names the action a click performs, so it reads OFF while blood is on.
        bloodButton.GetComponentInChildren<Text>().text = Game.BloodOn ? "OFF" : "ON";
        CodeTrackingApplovin();
       // This reads the raw noads key, not Game.IsADSRemoved; a missing key reads as 0 and keeps
       // the banner.
       if(PlayerPrefs.GetInt("noads") == 1) {
            GameServicesManager.Instance.Admob.HideBanner();
        }
    }

    public void CodeTrackingApplovin() {
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        // The ad listener is registered by this GameObject's name, so renaming the object changes
        // which object the callbacks are addressed to.
        AppLovin.SetUnityAdListener(this.gameObject.name);
        var att = new Dictionary<string, string>();
        att.Add("level_id", "MenuGame");
        AppLovin.TrackEvent("level", att);
    }

    private void OnBloodButtonClicked() {
        Game.BloodOn = !Game.BloodOn;
        bloodButton.GetComponent<Image>().color = Game.BloodOn ? Game.bloodOnColor : Game.bloodOffColor;
        bloodButton.GetComponentInChildren<Text>().text = Game.BloodOn ? "OFF" : "ON";
    }

    private void OnSoundButtonClicked() {
        // Only the setting flips here; the Game setter raises OnSoundChanged so listeners can
        // react.
        Game.SoundOn = !Game.SoundOn;
    }

    IEnumerator Start() {
        yield return new WaitForSeconds(0.15f);
    }

    private void OnExitButtonClicked() {
        exit.Show();
       
    }

    private void OnPlayButtonClicked() {
        SceneManager.LoadScene(VScenesManager.Shop);
    } 
     
    private void OnRateButtonClicked() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }
    public void btnMoreGame()
    {
        Application.OpenURL("market://search?q=pub: Example Games Studio");
    }
    public void BtnLeaderBoard() {
        AllInOne.Instance._OnShowLB();
    }
}
