/*
 * Help screen: shows the Help tween on enable, and its buttons change scene to SceneSelect or back
 * to Cover.
 */
using UnityEngine;

public class HelpCtrl : GameWindowInterface {

    public void OnPlay()
    {
        ChangeScene.StartChange("SceneSelect", 2);
    }

    void OnEnable()
    {
        UITween.ShowTween("Help");
    }

    public void OnBack()
    {
        ChangeScene.StartChange("Cover",2);
    }
}
