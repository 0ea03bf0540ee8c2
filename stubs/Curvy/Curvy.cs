// Stand-in for Curvy splines (asset-store package, not served by any registry): control points are the spline's CurvySplineSegment children, joined by straight segments; distances are measured from their local positions.
using System.Collections.Generic;
using UnityEngine;

public class CurvySpline : MonoBehaviour
{
    public bool Closed;

    public List<CurvySplineSegment> ControlPoints
    {
        get
        {
            List<CurvySplineSegment> points = new List<CurvySplineSegment>();
            for (int i = 0; i < transform.childCount; i++)
            {
                CurvySplineSegment point = transform.GetChild(i).GetComponent<CurvySplineSegment>();
                if (point != null) points.Add(point);
            }
            return points;
        }
    }

    public int ControlPointCount => ControlPoints.Count;

    public float Length
    {
        get
        {
            List<CurvySplineSegment> points = ControlPoints;
            float length = DistanceTo(points, points.Count - 1);
            if (Closed && points.Count > 1)
                length += Vector3.Distance(points[points.Count - 1].transform.localPosition, points[0].transform.localPosition);
            return length;
        }
    }

    // Nothing is cached: positions are read each time.
    public void Refresh() { }

    public void SetDirtyAll() { }

    internal static float DistanceTo(List<CurvySplineSegment> points, int index)
    {
        float distance = 0f;
        for (int i = 1; i <= index; i++)
            distance += Vector3.Distance(points[i - 1].transform.localPosition, points[i].transform.localPosition);
        return distance;
    }
}

public class CurvySplineSegment : MonoBehaviour
{
    public float Distance
    {
        get
        {
            CurvySpline spline = transform.parent.GetComponent<CurvySpline>();
            List<CurvySplineSegment> points = spline.ControlPoints;
            return CurvySpline.DistanceTo(points, points.IndexOf(this));
        }
    }
}
