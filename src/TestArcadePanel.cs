/*
 * Debug panel that appends level numbers 1 to LevelNumber to the dropdown after any options set in
 * the inspector. The test button then loads the chosen level through MapGame.
 */
using BraveLin;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TestArcadePanel : MonoBehaviour {

    [SerializeField]
    private Dropdown dropDown;

    [SerializeField]
    private Button testButton;

    [SerializeField]
    private List<Dropdown.OptionData> datas = new List<Dropdown.OptionData>();

    [SerializeField]
    private int LevelNumber = 25;

    private int level = 1;

    void Awake() {
        testButton.onClick.AddListener(OnTestButtonClicked);
        for (int i = 0; i < LevelNumber; i++) {
            var newData = new Dropdown.OptionData((i + 1).ToString());
            datas.Add(newData);
        }
        dropDown.AddOptions(datas);
        dropDown.onValueChanged.AddListener(OnValueChanged);
    }

    private void OnValueChanged(int arg0) {
        // Dropdown indices start at 0, while levels start at 1 after the inspector's options.
        level = arg0 + 1 - (datas.Count - LevelNumber);
        Debug.Log("Level : " + level);
    }

    private void OnTestButtonClicked() {
        // level stays 1 if the dropdown was never changed.
        Singleton<MapGame>.Instance.CurentLevel.Value = level;
        Singleton<MapGame>.Instance.LoadLevel(false);
    }
}
