/*
 * Drives the shop controller's button handlers and checks prices, coins, unlocks and the values
 * passed to the game scene. Open loads the shop scene and steps once, so the controller has run
 * its first frame before any assert. Coins come from Game.Gold, and purchases come from Store,
 * whose paid answer SceneTest sets to false. The chosen character and its upgrades persist through
 * PlayerPrefs across reopenings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests : SceneTest {
    private static Shopcontroler Open() {
        SceneManager.LoadScene(VScenesManager.Shop);
        var shop = Scenes.Shop();
        Engine.Step();
        return shop;
    }

    [Fact]
    public void ShopOpensOnCharacterOne() {
        var shop = Open();
        Assert.Equal("character 1", shop.iconPlayer.sprite.name);
        Assert.Equal("Unlocked", shop.txtPrice.text);
        Assert.Equal("500", shop.txtPriceBlood.text);
        Assert.True(shop.ButtonPlayGame.activeSelf);
        Assert.False(shop.ButtonBuy.activeSelf);
    }

    [Fact]
    public void ShopOpensOnTheSavedCharacterWithItsOwnUpgradePrices() {
        // 1500 coins pay exactly for one blood upgrade at 500 and the second character at 1000.
        Game.Gold = 1500;
        var shop = Open();
        shop.btnUpgradeBlood();
        Assert.Equal("Max", shop.txtPriceBlood.text);
        shop.ButtonNeck();
        shop.BuyCar();
        shop.PlayGame();
        // Reopening shows the saved second character with its own blood price of 500, so upgrades
        // are kept per character.
        shop = Open();
        Assert.Equal("character 2", shop.iconPlayer.sprite.name);
        Assert.Equal("Unlocked", shop.txtPrice.text);
        Assert.Equal("500", shop.txtPriceBlood.text);
    }

    [Fact]
    public void NextAndPrevWrapBetweenOneAndTheLastCharacter() {
        var shop = Open();
        // Stepping back from character 1 wraps to 5, and stepping forward from 5 wraps to 1.
        shop.ButtonPrev();
        Assert.Equal("character 5", shop.iconPlayer.sprite.name);
        shop.ButtonNeck();
        Assert.Equal("character 1", shop.iconPlayer.sprite.name);
    }

    [Fact]
    public void BuyingChargesThePriceAndUnlocksOnlyWithEnoughCoins() {
        Game.Gold = 999;
        var shop = Open();
        shop.ButtonNeck();
        Assert.True(shop.iconLock.activeSelf);
        shop.btnUpgradeBlood();
        shop.BuyCar();
        Assert.True(shop.panelNotEnoughtMoney.activeSelf);
        // Neither the upgrade on the locked character nor the buy at 999 against a price of 1000
        // takes any coins.
        Assert.Equal(999, Game.Gold);
        Game.Gold = 1000;
        shop.BuyCar();
        Assert.Equal(0, Game.Gold);
        Assert.Equal("Unlocked", shop.txtPrice.text);
        Assert.True(shop.ButtonPlayGame.activeSelf);
        Assert.False(shop.iconLock.activeSelf);
    }

    [Fact]
    public void UpgradesChargeTheirPriceUpToTheMax() {
        var shop = Open();
        shop.btnUpgradeBlood();
        Assert.True(shop.panelNotEnoughtMoney.activeSelf);
        Game.Gold = 2000;
        Engine.Step();
        shop.btnUpgradeBlood();
        // Blood goes from 2 to its maximum of 3 for 500, leaving 1500.
        Assert.Equal(3, shop.sliderBlood.value);
        Assert.Equal("Max", shop.txtPriceBlood.text);
        shop.btnUpgradeMana();
        Assert.Equal(110, shop.sliderMana.value);
        Assert.Equal("1000", shop.txtPriceMana.text);
        shop.btnUpgradeMana();
        Assert.Equal(120, shop.sliderMana.value);
        Assert.Equal("Max", shop.txtPriceMana.text);
        // Mana rises from 100 to 110 for 500 and from 110 to 120 for the shown 1000, which spends
        // the remaining 1500 exactly.
        Assert.Equal(0, Game.Gold);
    }

    [Fact]
    public void PlayGamePassesOnTheCharacterAndShowsAnInterstitialUnlessAdsAreRemoved() {
        var shop = Open();
        shop.PlayGame();
        Assert.Equal("EndlessGame", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Shopcontroler.idCharacter);
        Assert.Equal(2, Shopcontroler.sendBlood);
        Assert.Equal(100, Shopcontroler.sentMana);
        Assert.Equal(8, Shopcontroler.sentSpeed);
        Assert.Equal(1, PlayerPrefs.GetInt("saveplayer1"));
        // Playing counts one interstitial; with ads removed, going back to Home adds none.
        Assert.Equal(1, Game.ShowFullCount);
        Game.IsADSRemoved = true;
        Open().btnBackMenu();
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Game.ShowFullCount);
    }

    [Fact]
    public void FreeCoinsAddTheRewardAndOpenTheRewardPanel() {
        var shop = Open();
        shop.ButtonFreeCoin();
        Assert.Equal(500, Game.Gold);
        Assert.True(shop.panelReward.activeSelf);
        shop.ButtonCloseReward();
        Assert.False(shop.panelReward.activeSelf);
        Engine.Step();
        // The coin label shows the reward after the next step.
        Assert.Equal("500", shop.txtCoin.text);
    }

    [Fact]
    public void CoinPacksAddTheirCoinsOnlyOncePaid() {
        var shop = Open();
        shop.Button10000Coin();
        Assert.Equal(0, Game.Gold);
        Store.AnswerPaid(true);
        shop.Button10000Coin();
        shop.Button50000Coin();
        shop.Button300000Coin();
        // Once paid, the three packs add 10000 + 50000 + 300000 = 360000; the unpaid first press
        // adds nothing.
        Assert.Equal(360000, Game.Gold);
    }
}
