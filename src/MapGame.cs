using BraveLin;
using UnityEngine;

/// <summary>
/// The adventure map: the chosen level is saved, and LoadLevel opens the scene that plays it.
/// </summary>
public class MapGame : MonoBehaviour {
    public IntSaver CurentLevel = new IntSaver { KEY = "CURENT_LEVEL", defaultValue = 1 };

    public void LoadLevel(bool async) {
        if (async) {
            VScenesManager.LoadSceneAsync(VScenesManager.AdventureGame);
        } else {
            VScenesManager.LoadScene(VScenesManager.AdventureGame);
        }
    }
}
