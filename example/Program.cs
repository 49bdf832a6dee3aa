// Plays Unity's part for the home and shop scenes: builds a scene's objects when a script loads
// it, runs frames, delivers the clicks named on the command line and prints each screen.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    /// <summary>
    /// Set by Build on each scene load. At most one of the two is non-null, and both are null for a
    /// scene that is neither home nor shop.
    /// </summary>
    private static HomeSceneUI home;
    private static Shopcontroler shop;

    public static void Main(string[] args) {
        // Subscribed before the first load because LoadScene raises loading within the call; a
        // later subscription would leave the home scene unbuilt.
        SceneManager.loading += Build;
        SceneManager.LoadScene(VScenesManager.Home);
        Frames();
        foreach (var click in args) {
            Console.WriteLine("> " + click);
            // The table is rebuilt for every click because the previous click may have loaded
            // another scene and replaced home or shop.
            if (Clicks().TryGetValue(click, out var press)) {
                press();
                Frames();
            } else {
                Console.WriteLine(click + " is not a click on this screen: skipped");
            }
        }
    }

    private static void Build(string scene) {
        home = scene == VScenesManager.Home ? Scenes.Home() : null;
        shop = scene == VScenesManager.Shop ? Scenes.Shop() : null;
    }

    private static Dictionary<string, Action> Clicks() {
        if (home) {
            // Entries built with Press go through the button and its visibility check. Entries
            // given a method call the script's handler directly, whether or not its button is
            // shown.
            return new Dictionary<string, Action> {
                ["play"] = () => Press(home.playButton),
                ["exit"] = () => Press(home.exitButton),
                ["sound"] = () => Press(home.soundButton),
                ["rate"] = () => Press(home.rateButton),
                ["blood"] = () => Press(home.bloodButton),
                ["moregames"] = home.btnMoreGame,
                ["leaderboard"] = home.BtnLeaderBoard,
                ["yes"] = () => Press(home.exit.yesButton),
                ["no"] = () => Press(home.exit.noButton),
            };
        }
        if (shop) {
            return new Dictionary<string, Action> {
                ["next"] = shop.ButtonNeck,
                ["prev"] = shop.ButtonPrev,
                ["buy"] = () => Press(shop.ButtonBuy.GetComponent<Button>()),
                ["playgame"] = () => Press(shop.ButtonPlayGame.GetComponent<Button>()),
                ["upblood"] = shop.btnUpgradeBlood,
                ["upmana"] = shop.btnUpgradeMana,
                ["freecoin"] = shop.ButtonFreeCoin,
                ["closereward"] = shop.ButtonCloseReward,
                ["closenomoney"] = shop.ButtonClosePanelNotEnougthMoney,
                ["coinshop"] = shop.ButtonShop,
                ["closeshop"] = shop.btnCloseShop,
                ["coins10000"] = shop.Button10000Coin,
                ["coins50000"] = shop.Button50000Coin,
                ["coins300000"] = shop.Button300000Coin,
                ["back"] = shop.btnBackMenu,
            };
        }
        // With neither script present, every click is reported as skipped.
        return new Dictionary<string, Action>();
    }

    private static void Press(Button button) {
        // A click on a hidden button is refused. For example, "yes" before the exit dialog is
        // shown prints "yesButton is not shown", because the dialog object is inactive.
        if (button.gameObject.activeInHierarchy) {
            button.onClick.Invoke();
        } else {
            Console.WriteLine(button.gameObject.name + " is not shown");
        }
    }

    /// <summary>
    /// Runs a few frames, then prints the active scene and what its script's fields show.
    /// </summary>
    private static void Frames() {
        // Ten frames of 1/30 s move game time about a third of a second, enough for each new
        // script's Start and a few Updates.
        for (int i = 0; i < 10; i++) {
            Engine.Step();
        }
        Console.WriteLine("Screen: " + SceneManager.GetActiveScene().name);
        Component screen = home ? home : shop;
        // Neither script means the active scene is one this host does not build, so only the
        // shop's static values are printed.
        if (!screen) {
            Console.WriteLine("  from the shop: character " + Shopcontroler.idCharacter + ", blood " + Shopcontroler.sendBlood
                + ", mana " + Shopcontroler.sentMana + ", speed " + Shopcontroler.sentSpeed);
            return;
        }
        // Public instance fields are listed, inherited ones included; private and static fields
        // are not shown.
        foreach (var field in screen.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
            Describe(field.Name, field.GetValue(screen));
        }
    }

    private static void Describe(string name, object value) {
        // Case order matters: Text, Slider and Image are Components too, so they must come before
        // the Component case. An Image without a sprite falls through to it, and null or non-Unity
        // values such as numbers print nothing.
        switch (value) {
            case Text text:
                Console.WriteLine("  " + name + ": \"" + text.text + "\"");
                break;
            case Slider slider:
                Console.WriteLine("  " + name + ": " + slider.value + " of " + slider.maxValue);
                break;
            case Image image when image.sprite:
                Console.WriteLine("  " + name + ": " + image.sprite.name);
                break;
            case Component component:
                Describe(name, component.gameObject);
                break;
            case GameObject g:
                var label = g.GetComponentInChildren<Text>();
                // The label is the first Text on the object or below it, such as the blood
                // button's child "label".
                Console.WriteLine("  " + name + ": " + (g.activeInHierarchy ? "shown" : "hidden") + (label ? " \"" + label.text + "\"" : ""));
                break;
        }
    }
}
