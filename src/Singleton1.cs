using UnityEngine;

/// <summary>
/// Scene singleton: Instance is the last copy to wake and is not kept across scene loads.
/// </summary>
public class Singleton1<T> : MonoBehaviour where T : MonoBehaviour {
    public static T Instance;

    protected virtual void Awake() {
        Instance = GetComponent<T>();
    }
}
