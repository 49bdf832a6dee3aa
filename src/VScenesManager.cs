/*
 * Holds scene name constants and thin static wrappers over SceneManager loads. AdventureGame maps
 * to the scene named MapSelect, and Shop maps to lowercase shop.
 */
using UnityEngine.SceneManagement;

public class VScenesManager {
    public const string LoadingGame = "LoadingGame";
    public const string Home = "Home";
    public const string Shop = "shop";
    public const string EndlessGame = "EndlessGame";
    public const string AdventureGame = "MapSelect";
    public static void LoadScene(string sceneName) {
        SceneManager.LoadScene(sceneName);
    }
    public static void LoadSceneAsync(string scenceName) {
        // The returned AsyncOperation is discarded, so callers cannot track load progress.
        SceneManager.LoadSceneAsync(scenceName);
    }
}
