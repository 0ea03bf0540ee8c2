/// <summary>
/// index reads the current scene data's itemSkin value on each access.
/// </summary>
public static class SceneChanger
{
    public static int index
    {
        get { return Main.Sington().GetNowSceneData().itemSkin; }
    }
}
