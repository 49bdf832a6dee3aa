/// <summary>
/// Buys coin packs from the store; the coins are added once the store reports them paid.
/// </summary>
[System.Serializable]
public class InAppPurchaseGame {
    public void Buy10000Coins() {
        Buy("coins_10000", 10000);
    }

    public void Buy50000Coins() {
        Buy("coins_50000", 50000);
    }

    public void Buy300000Coins() {
        Buy("coins_300000", 300000);
    }

    private void Buy(string productId, int coins) {
        Store.Purchase(productId, paid => {
            if (paid) {
                Game.Gold += coins;
            }
        });
    }
}
