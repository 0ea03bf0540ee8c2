/*
 * Holds road width and UV mode settings on top of the base mesh maker.
 */
using UnityEngine;

public class CurvySplineRoadMaker : CurvySplineMeshMaker
{

    public float roadWidth = 12;//Vertics Scale
    public SectionVerticalUvMode uvMode = SectionVerticalUvMode.ControlPointPosition;

}
