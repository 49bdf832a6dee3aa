// Stand-in for the AppLovin SDK: the calls that HomeSceneUI makes; events are printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppLovin {
    public static void SetSdkKey(string sdkKey) {
    }

    public static void InitializeSdk() {
        Debug.Log("AppLovin: SDK initialised");
    }

    public static void SetUnityAdListener(string gameObjectName) {
    }

    public static void TrackEvent(string eventName, IDictionary<string, string> attributes) {
        Debug.Log("AppLovin event " + eventName + ": " + string.Join(", ", attributes.Select(a => a.Key + "=" + a.Value)));
    }
}
