/*
 * Fills a row of bar images, either with one fraction on every bar or as a count of whole bars.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropertyDisplayer : MonoBehaviour
{
    public Image bar;

    public static void Fill(PropertyDisplayer[] displayers, float value, float max)
    {
        for (int i = 0; i < displayers.Length; i++)
        {
            displayers[i].bar.fillAmount = Mathf.Clamp01(value / max);
        }
    }

    public static void Fill(PropertyDisplayer[] displayers, float value)
    {
        for (int i = 0; i < displayers.Length; i++)
        {
            // Bars below value are full: with value 2.5, bars 0 to 2 fill and the rest stay empty.
            displayers[i].bar.fillAmount = i < value ? 1f : 0f;
        }
    }
}
