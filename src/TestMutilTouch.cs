/*
 * Logs touch activity each frame and notes when the first touch begins; Awake turns on mouse
 * simulation from touches.
 */
using UnityEngine;

public class TestMutilTouch : MonoBehaviour {

    void Awake() {
        Input.simulateMouseWithTouches = true;
    }

    void Update() {
        if (Input.touchCount == 0) return;
        Debug.Log("new touch");
        if (Input.GetTouch(0).phase == TouchPhase.Began) {
            Debug.Log("Began");
        }
    }

}
