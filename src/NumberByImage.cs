/*
 * Component with empty Start and Update, so it does nothing at runtime.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberByImage : MonoBehaviour {

	void Start () {
	}

    void Update() {
    }
}
