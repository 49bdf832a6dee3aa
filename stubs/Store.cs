// Stand-in for the app store's billing: every purchase answers unpaid, unless a test has called
// AnswerPaid(true).
using System;
using UnityEngine;

public static class Store {
    private static bool paid;

    public static void AnswerPaid(bool value) {
        paid = value;
    }

    public static void Purchase(string productId, Action<bool> done) {
        Debug.Log("Store: " + productId + (paid ? " paid" : " not paid"));
        done(paid);
    }
}
