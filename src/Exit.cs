/*
 * Yes calls Application.Quit and no hides the dialog. The listeners are added in Awake, so an Exit
 * that starts inactive hooks its buttons only when Show first activates it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The dialog that asks before the game quits.
/// </summary>
public class Exit : MonoBehaviour {
    public Button yesButton;
    public Button noButton;

    public void Show() {
        this.gameObject.SetActive(true);
    }

    void Awake() {
        yesButton.onClick.AddListener(OnYesButtonClicked);
        noButton.onClick.AddListener(OnNoButtonClicked);
    }

    private void OnYesButtonClicked() {
        Application.Quit();
    }

    private void OnNoButtonClicked() {
        gameObject.SetActive(false);
    }
}
