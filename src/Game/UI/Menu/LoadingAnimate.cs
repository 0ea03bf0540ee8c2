using UnityEngine;
using DG.Tweening;

/// <summary>
/// Holds the loading and car references only. It adds no behaviour here.
/// </summary>
public class LoadingAnimate : MonoBehaviour
{
    public Loading loading;
    public RectTransform car;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {


    }


}
