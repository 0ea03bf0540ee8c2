using UnityEngine;

public static class ChangeScene
{
    // effect: the old transition's style; the scene changes at once here.
    public static void StartChange(string scene, int effect)
    {
        Application.LoadLevel(scene);
    }
}
