/*
 * Keeps the latest panel in a static field and collects the safePoint entries added to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SavemePanel : MonoBehaviour
{
    public static SavemePanel _instance;
    public List<safePoint> safePoints = new List<safePoint>();

    void Awake()
    {
        _instance = this;
    }

    public void AddSafePoint(safePoint point)
    {
        safePoints.Add(point);
    }
}
