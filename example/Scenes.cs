/*
 * Builds a scene's script and its child objects under a root that stays inactive while every
 * serialized field and listener is filled. Only then is the root activated. This order matters
 * because AddComponent on an active object runs Awake at once, and Awake would then see empty
 * fields. Program.Build calls Home or Shop after SceneManager.LoadScene has destroyed the previous
 * root. Objects left inactive, namely the exit dialog and the shop panels, do not wake until
 * something shows them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of the home and shop scenes as a scene load does: inactive, with their
/// serialized fields and button listeners filled, then activated so that they wake.
/// </summary>
public static class Scenes {
    public static HomeSceneUI Home() {
        var root = Root("HomeSceneUI");
        var home = root.AddComponent<HomeSceneUI>();
        home.playButton = Add<Button>(root, "playButton");
        home.exitButton = Add<Button>(root, "exitButton");
        home.soundButton = Add<Button>(root, "soundButton");
        home.rateButton = Add<Button>(root, "rateButton");
        home.bloodButton = Add<Button>(root, "bloodButton");
        // The Image and the child Text give the blood button a picture and a label, and
        // Program.Describe prints that label for bloodButton.
        home.bloodButton.gameObject.AddComponent<Image>();
        Add<Text>(home.bloodButton.gameObject, "label");
        home.bestText = Add<Text>(root, "bestText");
        home.exit = Add<Exit>(root, "exit");
        home.exit.yesButton = Add<Button>(home.exit.gameObject, "yesButton");
        home.exit.noButton = Add<Button>(home.exit.gameObject, "noButton");
        // Hidden before the root is activated, so Exit's Awake, which hooks the yes and no
        // buttons, runs only when Show first activates the dialog.
        home.exit.gameObject.SetActive(false);
        root.SetActive(true);
        return home;
    }

    public static Shopcontroler Shop() {
        var root = Root("Shopcontroler");
        var shop = root.AddComponent<Shopcontroler>();
        shop.sliderBlood = Add<Slider>(root, "sliderBlood");
        shop.sliderMana = Add<Slider>(root, "sliderMana");
        shop.iconPlayer = Add<Image>(root, "iconPlayer");
        shop.sprIconPlayer = new Sprite[5];
        for (int i = 0; i < shop.sprIconPlayer.Length; i++) {
            // Sprite i is named "character i+1", so index 0 prints as character 1.
            shop.sprIconPlayer[i] = new Sprite { name = "character " + (i + 1) };
        }
        var buy = Add<Button>(root, "ButtonBuy");
        // Only buy and play are wired as listeners here; Program's other shop clicks call the
        // handlers directly.
        buy.onClick.AddListener(shop.BuyCar);
        shop.ButtonBuy = buy.gameObject;
        var play = Add<Button>(root, "ButtonPlayGame");
        play.onClick.AddListener(shop.PlayGame);
        shop.ButtonPlayGame = play.gameObject;
        shop.iconLock = Add<Image>(root, "iconLock").gameObject;
        shop.panelNotEnoughtMoney = Panel(root, "panelNotEnoughtMoney");
        shop.panelShop = Panel(root, "panelShop");
        shop.panelReward = Panel(root, "panelReward");
        shop.txtPrice = Add<Text>(root, "txtPrice");
        shop.txtCoin = Add<Text>(root, "txtCoin");
        shop.txtPriceBlood = Add<Text>(root, "txtPriceBlood");
        shop.txtPriceMana = Add<Text>(root, "txtPriceMana");
        shop.txtValueBlood = Add<Text>(root, "txtValueBlood");
        shop.txtValueMana = Add<Text>(root, "txtValueMana");
        root.SetActive(true);
        return shop;
    }

    private static GameObject Root(string name) {
        var root = new GameObject(name);
        root.SetActive(false);
        return root;
    }

    /// <summary>
    /// The child is active itself but sits under an inactive root, so AddComponent does not wake
    /// the new component yet.
    /// </summary>
    private static T Add<T>(GameObject parent, string name) where T : Component {
        var g = new GameObject(name);
        g.transform.SetParent(parent.transform);
        return g.AddComponent<T>();
    }

    private static GameObject Panel(GameObject parent, string name) {
        var panel = Add<Image>(parent, name).gameObject;
        panel.SetActive(false);
        return panel;
    }
}
