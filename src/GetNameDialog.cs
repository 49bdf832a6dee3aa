/*
 * Modal dialog that asks for a player name and saves it to Game.PlayerName. Show activates the
 * dialog and scales the content in. OK saves a name of three or more characters, shows a
 * confirmation text, and then hides the dialog after 1.5 s. Shorter input shows a warning, and any
 * later edit clears it. The isOkClicked flag is reset by Show and blocks repeated saves while the
 * hide routine runs.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GetNameDialog : MonoBehaviour {
    [SerializeField]
    private Button okButton;
    [SerializeField]
    private Button closeButton;
    [SerializeField]
    private InputField nameInputField;
    [SerializeField]
    private Transform content;
    [SerializeField]
    private GameObject noticeWarning;
    [SerializeField]
    private Transform updateInfoText;
    private bool isOkClicked;
    public void Show() {
        this.gameObject.SetActive(true);
        isOkClicked = false;
        // Starting from zero scale lets the tween grow the panel in from nothing.
        content.localScale = Vector3.zero;
        content.DOScale(1, 0.2f).SetEase(Ease.InOutBounce).Play();
    }

    void Awake() {
        okButton.onClick.AddListener(OnOkButtonClicked);
        closeButton.onClick.AddListener(OnCloseButtonClicked);
        nameInputField.onValueChanged.AddListener(OnValueChangedInput);
        noticeWarning.SetActive(false);
        updateInfoText.gameObject.SetActive(false);
    }

    private void OnValueChangedInput(string arg0) {
        noticeWarning.SetActive(false);
    }

    private void OnOkButtonClicked() {
        // Ignores further clicks after a successful save until Show is called again.
        if (isOkClicked) {
            return;
        }
        if (nameInputField.text.Length >= 3) {
            isOkClicked = true;
            Game.PlayerName = nameInputField.text;
            updateInfoText.localScale = Vector3.zero;
            updateInfoText.gameObject.SetActive(true);
            updateInfoText.DOScale(1, 0.5f).SetEase(Ease.InOutBounce).Play();
            StartCoroutine(HideRoutine());
        } else {
            noticeWarning.SetActive(true);
        }

    }

    IEnumerator HideRoutine() {
        yield return new WaitForSeconds(1.5f);
        // Content already sits at scale 1 after Show's tween, so this tween mostly acts as a 0.2 s
        // delay before the dialog is deactivated.
        content.transform.DOScale(1, 0.2f).Play().OnComplete(() => {
            this.gameObject.SetActive(false);
        });
    }

    private void OnCloseButtonClicked() {
        gameObject.SetActive(false);
    }
}
