/*
 * Base for components that build a mesh along a CurvySpline and hand it to a MeshFilter.
 * Subclasses override UpdateMesh, while the base holds UV scale and offset and the normal and
 * direction settings. It also fills in missing references from its own GameObject, assigns the
 * result as the filter's shared mesh and maps control points into the filter's local space.
 */
using UnityEngine;

public abstract class CurvySplineMeshMaker : MonoBehaviour
{
    public MeshFilter targetMeshFilter;
    public CurvySpline targetCurvySpline;

    //Uv
    public Vector2 textureUnitSize = Vector2.one;
    public Vector2 textureUVOffset = Vector2.zero;

    //Direction
    public NormalDirection normalDirection = NormalDirection.Front;
    public PointDirectionType pointDirectionType;
    public Vector3 worldUpDirection = Vector3.up;
    public Vector3 worldRightDirection = Vector3.right;

    /// <summary>
    /// Fills only references left null, taking them from components on this same GameObject; when
    /// none exists the field stays null, and SetMesh and GetPosition both dereference
    /// targetMeshFilter.
    /// </summary>
    public void CurvySplineCheck()
    {
        if (targetCurvySpline == null)
        {
            targetCurvySpline = GetComponent<CurvySpline>();
        }

        if (targetMeshFilter == null)
        {
            targetMeshFilter = GetComponent<MeshFilter>();
        }
    }

    public void SetMesh(Mesh mesh)
    {
        targetMeshFilter.sharedMesh = mesh;
    }

    public virtual void UpdateMesh()
    {
    }

    //Control point position in the mesh's local space
    public Vector3 GetPosition(CurvySpline spline, Transform point)
    {
        // Example: a point at world (5,0,0), with the filter's transform at (2,0,0), no rotation
        // and unit scale, comes out as (3,0,0).
        return targetMeshFilter.transform.InverseTransformPoint(point.position);
    }
}

/// <summary>
/// Both is 3, the bitwise OR of Front 1 and Back 2, so a test such as (value &amp;
/// NormalDirection.Front) != 0 holds for Front and for Both.
/// </summary>
[System.Flags]
public enum NormalDirection
{
    Front = 1,
    Back = 2,
    Both = Front | Back,
}

public enum PointDirectionType
{
    CaculateDirection,
}

public enum SectionVerticalUvMode
{
    ControlPointPosition,
    VerticsPosition,
    VerticsAndControlPointPosition,
}

public enum SectionHorizontalUvMode
{
    FixLength,
    Custom,
}

public enum SectionHorizontalUvAlign
{
    Left,
    Middle,
}
