// Stand-in for the mobile ad service behind GameServicesManager.Admob: it shows nothing, prints
// what it would show, and plays every rewarded video to its end.
using System;
using UnityEngine;

public class Admob {
    public void HideBanner() {
        Debug.Log("Ads: banner hidden");
    }

    public void ShowInterstitial() {
        Debug.Log("Ads: interstitial shown");
    }

    public void ShowRewardedVideo(Action onRewarded) {
        Debug.Log("Ads: rewarded video played to its end");
        onRewarded();
    }
}
