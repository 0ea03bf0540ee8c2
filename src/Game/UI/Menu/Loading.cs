using UnityEngine;

// The loading scene's script: it loads the scene that LoadScene asked for after a short wait.
public class Loading : MonoBehaviour
{
    static string targetScene;

    public float delay = 1f;

    public static void LoadScene(string scene, string loadingScene = null)
    {
        if (string.IsNullOrEmpty(loadingScene))
        {
            Application.LoadLevel(scene);
            return;
        }

        targetScene = scene;
        Application.LoadLevel(loadingScene);
    }

    void Start()
    {
        Invoke("LoadTarget", delay);
    }

    void LoadTarget()
    {
        Application.LoadLevel(targetScene);
    }
}
