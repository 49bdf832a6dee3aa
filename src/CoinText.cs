/*
 * Shows the stored gold total and refreshes it, playing the collect animation, whenever Game
 * raises its static gold-changed event.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinText : MonoBehaviour {
    public Text coinText;
    public Animator ani;

    void Awake() {
        coinText.text = Game.Gold.ToString();
        Game.OnGoldChanged += Game_OnGoldChanged;

    }

    private void Game_OnGoldChanged(int obj) {
        ani.SetBool("Collect", true);
        coinText.text = Game.Gold.ToString();
    }

    void Update() {
        // Going through the Game.Gold setter fires the event, so the label refreshes through the
        // handler.
        if (Input.GetKeyDown(KeyCode.U)) {
            Game.Gold += 10;
        }
    }

    /// <summary>
    /// The event is static, so it would keep calling into this destroyed component without this
    /// step.
    /// </summary>
    private void OnDestroy() {
        Game.OnGoldChanged -= Game_OnGoldChanged;
    }
}
