// Stands in for the Unity engine's scene loading: the host builds the scene asked for.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string sceneToLoad;

    /// <summary>
    /// Only records the name; Game performs the load.
    /// </summary>
    public static void LoadScene(string sceneName) => sceneToLoad = sceneName;
}
