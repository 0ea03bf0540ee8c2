using UnityEngine;
using GameDataEditor;

// The garage's play panel (UITween "LevelAndScenePanel"): the current scene's map, and the way to the level list.
public class LevelAndScenePanelControl : MonoBehaviour
{
    public static LevelAndScenePanelControl instance;

    public MapViewInfo mapView;

    void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        UITween.ShowTween("LevelAndScenePanel");
        GDESceneDataData scene = Main.Sington().GetNowSceneData();
        mapView.Show(Resources.Load<Sprite>("Icon/" + scene.icon), scene.sceneShowName, !scene.isunlock);
    }

    public void OnLevelSelect()
    {
        Loading.LoadScene("SceneSelect");
    }
}
