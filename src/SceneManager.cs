/// <summary>
/// The game's short calls of the engine's scene manager.
/// </summary>
public static class SceneManager
{
    /// <summary>
    /// The engine's scene manager is named in full because this class has the same short name.
    /// </summary>
    public static void fLoadScene(string name)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(name);
    }

    public static bool fActiveSceneIs(string name)
    {
        return fGetActiveSceneName() == name;
    }

    public static string fGetActiveSceneName()
    {
        return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    }

    public static void fUnloadScene(string name)
    {
        // The async operation is discarded, so callers cannot wait for the unload to finish.
        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(name);
    }
}
