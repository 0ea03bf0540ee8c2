/*
 * Displays parking progress as an image fill amount, from 0 (empty) to 1 (full).
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkInfo : MonoBehaviour
{
    public Image bar;

    // Use this for initialization
    void Start()
    {

    }
    public void SetBar(float t)
    {
        bar.fillAmount = t;
    }
}
