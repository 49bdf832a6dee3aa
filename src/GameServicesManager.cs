using BraveLin;
using UnityEngine;

/// <summary>
/// The ads: an interstitial on leaving the shop, and rewarded videos that give coins.
/// </summary>
public class GameServicesManager : Singleton<GameServicesManager> {
    public Admob Admob = new Admob();

    [SerializeField]
    private int rewardCoins = 500;

    /// <summary>
    /// Counts and shows an interstitial, unless ads are removed.
    /// </summary>
    public void InitAdsGame() {
        if (Game.IsADSRemoved) {
            return;
        }
        Game.ShowFullCount++;
        Admob.ShowInterstitial();
    }

    public void ShowRewardedVideoGames() {
        Admob.ShowRewardedVideo(OnRewarded);
    }

    private void OnRewarded() {
        Game.Gold += rewardCoins;
        if (Shopcontroler.Instance != null) {
            Shopcontroler.Instance.panelReward.SetActive(true);
        }
    }
}
