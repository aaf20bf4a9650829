/*
 * Wraps SceneManager to load a scene by name asynchronously, reload the active scene, or return
 * its name.
 */
using UnityEngine.SceneManagement;

public class SceneLoaderScript
{
	public static void loadSceneAsync(string name) {
		SceneManager.LoadSceneAsync(name);
	}

	public static void restartScene() {
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public static string getLoadedSceneName() {
		return SceneManager.GetActiveScene().name;
	}
}
