using BraveLin;
using UnityEngine;

/// <summary>
/// The leaderboard and the in-app purchases.
/// </summary>
public class AllInOne : Singleton<AllInOne> {
    public InAppPurchaseGame inappurchaseGame = new InAppPurchaseGame();

    /// <summary>
    /// Signs the local user in first when needed, and shows the leaderboard once signed in.
    /// </summary>
    public void _OnShowLB() {
        if (Social.localUser.authenticated) {
            Social.ShowLeaderboardUI();
        } else {
            Social.localUser.Authenticate(success => {
                if (success) {
                    Social.ShowLeaderboardUI();
                }
            });
        }
    }
}
