/*
 * Tints the attached sprite once on wake, using the current day of month modulo the number of
 * colors as the index into the array.
 */
using UnityEngine;
using System;

public class BackgroundColor : MonoBehaviour {
    public Color[] colors;

    void Awake() {
        int d = DateTime.Now.Day;
        int k = d % colors.Length;
        GetComponent<SpriteRenderer>().color = colors[k];
    }

}
