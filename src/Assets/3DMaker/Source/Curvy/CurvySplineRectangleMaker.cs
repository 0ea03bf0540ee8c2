/*
 * Sweeps a rectangular cross-section along a Curvy spline to build a tube mesh, which can be
 * hollow and capped. UpdateMesh refreshes the spline and asks CreateRectangleMesh for an outer
 * skin made of six-vertex rings, one per control point plus a repeat of the first for a closed
 * spline. For a hollow shape it builds a second, smaller skin facing the other way and merges the
 * two with CombineMesh. UpdateMeshUv runs inside CreateRectangleMesh, so each skin has UVs before
 * the merge. Cap triangles are then added by index into the first and last rings, normals are
 * recomputed, and the result goes to SetMesh before the base class update.
 */
using System.Collections.Generic;
using UnityEngine;

public class CurvySplineRectangleMaker : CurvySplineMeshMaker
{
    //Rectange
    public Vector2 rectangeSize = Vector3.one;//Vertics Scale
    /// <summary>
    /// Per-axis scale of the inner ring relative to the outer one. A zero vector means a solid
    /// section, and any nonzero length switches UpdateMesh to the hollow path.
    /// </summary>
    public Vector2 hollowShapePercent = Vector3.zero;//Percent Valut

    /// <summary>
    /// When set, UpdateMesh adds triangles that close the first and last rings: a fan for solid
    /// sections, or a band between the outer and inner rings for hollow ones.
    /// </summary>
    public bool capFlag = false;

    //Other
    public MirrorDirection mirrorDirection = MirrorDirection.Horizontal;
    /// <summary>
    /// Sets how UpdateMeshUv starts each ring's U from the previous ring: from that ring's average
    /// U, from each vertex's own previous U, or from the midpoint of the two.
    /// </summary>
    public SectionVerticalUvMode uvMode = SectionVerticalUvMode.ControlPointPosition;

    [ContextMenu("UpdateMesh")]
    public override void UpdateMesh()
    {
        CurvySplineCheck();

        if (targetMeshFilter == null || targetCurvySpline == null)
        {
            return;
        }

        // The spline is refreshed before its control point count and positions are read below.
        targetCurvySpline.Refresh();

        // A tube needs at least two rings, because segment triangles are only built between
        // consecutive rings.
        if (targetCurvySpline.ControlPointCount < 2)
        {
            Debug.LogError("Point Count Limit Large Than 1");
            return;
        }

        // The shape is hollow when either axis of hollowShapePercent is nonzero. For example,
        // (0.5, 0) still counts and gives an inner ring of half the width and zero height.
        bool hollowFlag = hollowShapePercent.magnitude > float.Epsilon;


        //Create Mesh
        int eachSectionVertiesCount = 6;

        Mesh mesh = null;

        //Create Outside Mesh
        Mesh frontMesh = CreateRectangleMesh(eachSectionVertiesCount, Vector2.one, normalDirection);

        //Create Hollow Mesh
        Mesh hollowMesh = null;
        if (hollowFlag)
        {
            // The inner skin faces the opposite way so that its visible side looks into the
            // cavity. Both stays Both.
            NormalDirection hollowNormalDirection = NormalDirection.Both;

            if (normalDirection == NormalDirection.Front)
            {
                hollowNormalDirection = NormalDirection.Back;
            }
            else if (normalDirection == NormalDirection.Back)
            {
                hollowNormalDirection = NormalDirection.Front;
            }

            hollowMesh = CreateRectangleMesh(eachSectionVertiesCount, hollowShapePercent, hollowNormalDirection);
        }

        //Combine Mesh
        if (hollowMesh != null)
        {
            // The outer skin's vertices come first and the inner skin's follow. The hollow cap
            // code relies on this when it takes half the vertex count as the start of the inner
            // skin.
            mesh = CombineMesh(frontMesh, hollowMesh);
            // Once merged, the two source meshes are destroyed and only the combined mesh is kept.
            DestroyImmediate(frontMesh);
            DestroyImmediate(hollowMesh);
        }
        else
        {
            mesh = frontMesh;
        }


        //Add Cap
        if (capFlag)
        {
            List<int> meshTriList = new List<int>();


            //Add Origin Mesh Triangle
            meshTriList.AddRange(mesh.triangles);

            if (hollowFlag == false)
            {
                List<int> sourceTriList = new List<int>();
                // Both layouts use the same fan from ring vertex 1: (0,1,5), (1,4,5), (1,3,4) and
                // (1,2,3), which cover the six-vertex outline with four triangles.
                if (mirrorDirection == MirrorDirection.Vertical)
                {
                    int[] capTriList = {0, 1, 5,
                                        1, 4, 5,
                                        1, 3, 4,
                                        1, 2, 3};
                    sourceTriList.AddRange(capTriList);
                }
                else
                {
                    int[] capTriList = {0, 1, 5,
                                        1, 4, 5,
                                        1, 3, 4,
                                        1, 2, 3};
                    sourceTriList.AddRange(capTriList);
                }

                // Swaps the second and third index of each triangle to reverse its winding. For
                // example, (0,1,5) becomes (0,5,1), so the same fan faces the other way.
                int[] targetTriList = new int[sourceTriList.Count];
                for (int i = 0; i < targetTriList.Length; i++)
                {
                    if (i % 3 == 0)
                    {
                        targetTriList[i] = sourceTriList[i];
                    }
                    else if (i % 3 == 1)
                    {
                        targetTriList[i] = sourceTriList[i + 1];
                    }
                    else if (i % 3 == 2)
                    {
                        targetTriList[i] = sourceTriList[i - 1];
                    }
                }


                // Start of the last ring. For a closed spline this is the ring that repeats
                // control point 0.
                int capStartVertexIndex = mesh.vertices.Length - eachSectionVertiesCount;
                // With Front, the first ring gets the original fan and the last ring gets the
                // reversed one, so the two caps face opposite ways. Back does the reverse, and
                // Both adds all four sets.
                if ((normalDirection & NormalDirection.Front) != 0)
                {
                    //Add Callback Vertics to Source List
                    meshTriList.AddRange(sourceTriList);

                    //Cap Mesh Triangle
                    for (int i = 0; i < targetTriList.Length; i++)
                    {
                        meshTriList.Add(capStartVertexIndex + targetTriList[i]);
                    }
                }

                if ((normalDirection & NormalDirection.Back) != 0)
                {
                    //Add Callback Vertics to Source List
                    meshTriList.AddRange(targetTriList);

                    //Cap Mesh Triangle
                    for (int i = 0; i < sourceTriList.Count; i++)
                    {
                        meshTriList.Add(capStartVertexIndex + sourceTriList[i]);
                    }
                }
            }
            else
            {
                // The outer and inner skins have equal vertex counts, so the inner skin starts at
                // half the merged count. For example, 3 rings give 18 outer vertices, and the
                // inner skin starts at index 18 in a 36-vertex mesh.
                int originMeshStartVertexIndex = mesh.vertices.Length / 2;

                List<int> sourceTriList = new List<int>();
                // Each table joins the outer ring (indices below originMeshStartVertexIndex) to
                // the inner ring (indices at or above it) with triangles that form a band around
                // the hole. Each mirror layout has its own table matching its vertex order.
                if (mirrorDirection == MirrorDirection.Horizontal)
                {
                    int[] capTriList = {0, 1, originMeshStartVertexIndex, 1, originMeshStartVertexIndex + 1, originMeshStartVertexIndex,
                                        1, originMeshStartVertexIndex + 2, originMeshStartVertexIndex + 1, 2, originMeshStartVertexIndex + 2, 1,
                                        2, originMeshStartVertexIndex + 3, originMeshStartVertexIndex + 2, 3, originMeshStartVertexIndex + 3, 2,
                                        3, 4, originMeshStartVertexIndex + 3, 4, originMeshStartVertexIndex + 4, originMeshStartVertexIndex + 3,
                                        4, originMeshStartVertexIndex + 5, originMeshStartVertexIndex + 4, 5, originMeshStartVertexIndex + 5, 4,
                                        5, 0, originMeshStartVertexIndex + 5, 0, originMeshStartVertexIndex, originMeshStartVertexIndex + 5};

                    sourceTriList.AddRange(capTriList);

                }
                else if (mirrorDirection == MirrorDirection.Vertical)
                {
                    int[] capTriList = {4, 5, originMeshStartVertexIndex + 4, originMeshStartVertexIndex + 5, originMeshStartVertexIndex + 4, 5,
                                        originMeshStartVertexIndex, originMeshStartVertexIndex + 4, 5, 5, 0, originMeshStartVertexIndex, 
                                       0, originMeshStartVertexIndex + 1, originMeshStartVertexIndex, 0, 1, originMeshStartVertexIndex + 1,
                                       1, 2, originMeshStartVertexIndex + 1, 2, originMeshStartVertexIndex + 2, originMeshStartVertexIndex + 1,
                                       2, originMeshStartVertexIndex + 3, originMeshStartVertexIndex + 2, 2, 3, originMeshStartVertexIndex + 3,
                                       3, 4, originMeshStartVertexIndex + 3, 4, originMeshStartVertexIndex + 4, originMeshStartVertexIndex + 3 };

                    sourceTriList.AddRange(capTriList);
                }

                int[] targetTriList = new int[sourceTriList.Count];
                // Start of the last outer ring. Added to an outer index, it reaches the last outer
                // ring. Added to an inner index origin+k, it reaches the last inner ring, because
                // both skins have the same ring count. For example, with 36 vertices the offset is
                // 12 and inner index 18 maps to 30.
                int capStartVertexIndex = mesh.vertices.Length / 2 - eachSectionVertiesCount;
                for (int i = 0; i < sourceTriList.Count; i++)
                {

                    // Same winding swap as in the solid case.
                    if (i % 3 == 0)
                    {
                        targetTriList[i] = sourceTriList[i];
                    }
                    else if (i % 3 == 1)
                    {
                        targetTriList[i] = sourceTriList[i + 1];
                    }
                    else if (i % 3 == 2)
                    {
                        targetTriList[i] = sourceTriList[i - 1];
                    }
                }

                // The facing rules match the solid case: the first ring gets the table and the
                // last ring the reversed table, or the other way round for Back.
                if ((normalDirection & NormalDirection.Front) != 0)
                {
                    //Add Callback Vertics to Source List
                    meshTriList.AddRange(sourceTriList);

                    //Cap Mesh Triangle
                    for (int i = 0; i < targetTriList.Length; i++)
                    {
                        meshTriList.Add(capStartVertexIndex + targetTriList[i]);
                    }
                }

                if ((normalDirection & NormalDirection.Back) != 0)
                {
                    //Add Callback Vertics to Source List
                    meshTriList.AddRange(targetTriList);

                    //Cap Mesh Triangle
                    for (int i = 0; i < sourceTriList.Count; i++)
                    {
                        meshTriList.Add(capStartVertexIndex + sourceTriList[i]);
                    }
                }
            }


            // The triangle list is replaced in one assignment while the vertex arrays stay as they
            // are, so every cap index must point into an existing ring.
            mesh.triangles = meshTriList.ToArray();
        }


        mesh.RecalculateBounds();
        // Normals are recomputed from the final triangles and replace the constant up normals set
        // in CreateRectangleMesh. Tangents stay as assigned there.
        mesh.RecalculateNormals();

        SetMesh(mesh);

        base.UpdateMesh();
    }

    /// <summary>
    /// Create Rectangle Raw Mesh By Every Control Point
    /// </summary>
    /// <param name="eachSectionVertiesCount"></param>
    /// <returns></returns>
    Mesh CreateRectangleMesh(int eachSectionVertiesCount, Vector2 percentValue, NormalDirection targetNormalDiretion)
    {
        // Builds one skin: ring positions for each control point, then quads between consecutive
        // rings for each requested facing, then UVs. percentValue scales the half-sizes, so the
        // inner skin reuses this same code.
        int controlCount = targetCurvySpline.ControlPointCount;

        // A closed spline gets one more ring that repeats control point 0, so the last segment can
        // join back to the start with its own UV values.
        int closeNum = targetCurvySpline.Closed ? 1 : 0;

        Mesh mesh = new Mesh();
        // For example, 4 control points on a closed spline give (4+1)*6 = 30 vertices.
        Vector3[] vertexs = new Vector3[(targetCurvySpline.ControlPointCount + closeNum) * eachSectionVertiesCount];
        Vector4[] tangents = new Vector4[vertexs.Length];
        Vector4 tangentValue = new Vector4(1, 0, 0, 1);

        Vector3[] normals = new Vector3[vertexs.Length];
        Vector3 normalValue = new Vector3(0, 1, 0);

        List<int> triangles = new List<int>();


        //Vertex
        for (int i = 0; i < vertexs.Length; i++)
        {
            // Each ring is filled in one pass when i lands on its first vertex. The inner loop
            // writes all six vertices, and the other iterations of i do nothing.
            if (i % eachSectionVertiesCount == 0)
            {
                //Init
                int controlPointIndex = i / eachSectionVertiesCount;
                // The modulo maps the extra closing ring (index controlCount) back to control
                // point 0.
                Transform targetControlPoint = targetCurvySpline.ControlPoints[controlPointIndex % controlCount].transform;
                Vector3 targetCenterPPosition = GetPosition(targetCurvySpline, targetControlPoint);

                Vector3 targetCenterPRightDirection = targetControlPoint.right;
                Vector3 targetCenterUpDirection = targetControlPoint.up;


                // Half extents of the ring. For the outer skin with size (2,1) these are 1 and
                // 0.5; a hollow percent of (0.5,0.5) gives 0.5 and 0.25.
                float rectangleHorValue = rectangeSize.x * 0.5f * percentValue.x;
                float rectangleVerValue = rectangeSize.y * 0.5f * percentValue.y;


                Transform preControlPoint = null;
                Transform nextControlPoint = null;
                Vector3 preHitdir = Vector3.zero, nexHitdir = Vector3.zero, preNexdir = Vector3.zero;

                // Every ring has a previous neighbour except the first ring of an open spline. On
                // a closed spline, index 0 wraps to the last control point, and the extra closing
                // ring gets the same neighbours as ring 0.
                if (controlPointIndex != 0 || targetCurvySpline.Closed)
                {
                    preControlPoint = targetCurvySpline.ControlPoints[(controlPointIndex - 1 + controlCount) % controlCount].transform;
                    preHitdir = GetPosition(targetCurvySpline, targetControlPoint) - GetPosition(targetCurvySpline, preControlPoint);
                    preHitdir.Normalize();
                }

                // Every ring has a next neighbour except the last control point of an open spline.
                if (controlPointIndex != controlCount - 1 || targetCurvySpline.Closed)
                {
                    nextControlPoint = targetCurvySpline.ControlPoints[(controlPointIndex + 1) % controlCount].transform;
                    nexHitdir = GetPosition(targetCurvySpline, nextControlPoint) - GetPosition(targetCurvySpline, targetControlPoint);
                    nexHitdir.Normalize();
                }

                if (nextControlPoint != null && preControlPoint != null)
                {
                    preNexdir = GetPosition(targetCurvySpline, nextControlPoint) - GetPosition(targetCurvySpline, preControlPoint);
                }

                //Caculate Rectangle Direction
                if (pointDirectionType == PointDirectionType.CaculateDirection)
                {

                    //Caculate Target Control Point Right Direction
                    Vector3 preNorDirection = new Vector3(preHitdir.x, 0, preHitdir.z);
                    // The neighbour directions are flattened onto the XZ plane before the corner
                    // is measured, so height changes do not affect the side direction.
                    preNorDirection.Normalize();
                    Vector3 nexNorDirection = new Vector3(nexHitdir.x, 0, nexHitdir.z);
                    nexNorDirection.Normalize();
                    Vector3 preProDirection = new Vector3(preHitdir.x, preHitdir.y, 0);
                    Vector3 nexProDirection = new Vector3(nexHitdir.x, nexHitdir.y, 0);

                    if (preControlPoint != null && nextControlPoint != null)
                    {

                        // Half of the corner's interior angle. A straight run (0° between the
                        // directions) gives 90, and a 90° turn gives 45.
                        float angleBetween = (180 - Vector3.Angle(preNorDirection, nexNorDirection)) / 2;

                        // Dividing by the sine widens the half-width at bends. At 45 the width
                        // grows by about 1.414; on a straight run it is unchanged.
                        rectangleHorValue = Mathf.Abs(rectangleHorValue / Mathf.Sin(angleBetween * Mathf.Deg2Rad));
                        float vectorSig = 1;
                        // The sign picks the rotation side. If the next direction lies more than
                        // 90° away from the right-hand perpendicular of the previous direction,
                        // both the rotation and the resulting vector are flipped.
                        float rotateAngle = Vector3.Angle(nexNorDirection, Vector3.Cross(worldUpDirection, preNorDirection));
                        if (rotateAngle > 90)
                        {
                            vectorSig *= -1;
                        }
                        // On a straight run this turns the next direction 90° about
                        // worldUpDirection, giving a direction perpendicular to the path.
                        targetCenterPRightDirection = Quaternion.AngleAxis(vectorSig * angleBetween, worldUpDirection) * nexNorDirection * vectorSig;
                    }
                    else if (preControlPoint != null)
                    {
                        // End rings use the perpendicular of their single segment. A segment with
                        // no XZ component falls back to worldRightDirection.
                        if (preNorDirection.magnitude > float.Epsilon)
                        {
                            targetCenterPRightDirection = Vector3.Cross(worldUpDirection, preNorDirection);
                        }
                        else
                        {
                            targetCenterPRightDirection = worldRightDirection;
                        }
                    }
                    else if (nextControlPoint != null)
                    {
                        if (nexNorDirection.magnitude > float.Epsilon)
                        {
                            targetCenterPRightDirection = Vector3.Cross(worldUpDirection, nexNorDirection);
                        }
                        else
                        {
                            targetCenterPRightDirection = worldRightDirection;
                        }
                    }
                }


                for (int j = 0; j < eachSectionVertiesCount; j++)
                {
                    // Horizontal ring order: 0 top-left, 1 top-middle, 2 top-right, 3
                    // bottom-right, 4 bottom-middle, 5 bottom-left. Left means minus the right
                    // direction, and top means plus the control point's up.
                    if (mirrorDirection == MirrorDirection.Horizontal)
                    {
                        if (j == 0)
                        {
                            vertexs[i + j] = targetCenterPPosition - targetCenterPRightDirection * rectangleHorValue + targetCenterUpDirection * rectangleVerValue;
                        }
                        else if (j == 1)
                        {
                            vertexs[i + j] = targetCenterPPosition + targetCenterUpDirection * rectangleVerValue;
                        }
                        else if (j == 2)
                        {
                            vertexs[i + j] = targetCenterPPosition + targetCenterPRightDirection * rectangleHorValue + targetCenterUpDirection * rectangleVerValue;
                        }
                        else if (j == 3)
                        {
                            vertexs[i + j] = targetCenterPPosition + targetCenterPRightDirection * rectangleHorValue - targetCenterUpDirection * rectangleVerValue;
                        }
                        else if (j == 4)
                        {
                            vertexs[i + j] = targetCenterPPosition - targetCenterUpDirection * rectangleVerValue;
                        }
                        else
                        {
                            vertexs[i + j] = targetCenterPPosition - targetCenterPRightDirection * rectangleHorValue - targetCenterUpDirection * rectangleVerValue;
                        }
                    }
                    else
                    {
                        // Vertical ring order: 0 top-left, 1 top-right, 2 middle-right, 3
                        // bottom-right, 4 bottom-left, 5 middle-left.
                        if (j == 0)
                        {
                            vertexs[i + j] = targetCenterPPosition - targetCenterPRightDirection * rectangleHorValue + targetCenterUpDirection * rectangleVerValue;
                        }
                        else if (j == 1)
                        {
                            vertexs[i + j] = targetCenterPPosition + targetCenterPRightDirection * rectangleHorValue + targetCenterUpDirection * rectangleVerValue;
                        }
                        else if (j == 2)
                        {
                            vertexs[i + j] = targetCenterPPosition + targetCenterPRightDirection * rectangleHorValue;
                        }
                        else if (j == 3)
                        {
                            vertexs[i + j] = targetCenterPPosition + targetCenterPRightDirection * rectangleHorValue - targetCenterUpDirection * rectangleVerValue;
                        }
                        else if (j == 4)
                        {
                            vertexs[i + j] = targetCenterPPosition - targetCenterPRightDirection * rectangleHorValue - targetCenterUpDirection * rectangleVerValue;
                        }
                        else
                        {
                            vertexs[i + j] = targetCenterPPosition - targetCenterPRightDirection * rectangleHorValue;
                        }
                    }
                }

            }
        }

        //Tangent and Normal
        for (int i = 0; i < vertexs.Length; i++)
        {
            // Every vertex gets the same tangent and an up normal. The normals are recomputed
            // later in UpdateMesh.
            tangents[i] = tangentValue;
            normals[i] = normalValue;
        }


        //Triangle
        if ((targetNormalDiretion & NormalDirection.Front) != 0)
        {
            // The segment count is the ring count minus one. Each segment adds six quads, one per
            // ring edge, with two triangles each. For example, an open spline with 4 points gives
            // 3*6*2*3 = 108 indices.
            int[] forwardTriangles = new int[
                    ((targetCurvySpline.ControlPointCount - 1 + closeNum)) * eachSectionVertiesCount * 2 * 3];

            for (int i = 0, n = ((targetCurvySpline.ControlPointCount - 1 + closeNum)); i < n; i++)
            {
                int sectionIndex = i;
                for (int j = 0; j < eachSectionVertiesCount; j++)
                {
                    // On the last ring edge (5 to 0), subtracting 6 wraps j+1 back to the ring's
                    // vertex 0. For example, segment 0 with j=5 gives the triangles (5,11,6) and
                    // (5,6,0).
                    int isLastVertexInSection = 0;
                    if (j == eachSectionVertiesCount - 1)
                    {
                        isLastVertexInSection = eachSectionVertiesCount;
                    }

                    int startTriIndex = sectionIndex * eachSectionVertiesCount * 3 * 2 + j * 3 * 2;

                    forwardTriangles[startTriIndex] = sectionIndex * eachSectionVertiesCount + j;
                    forwardTriangles[startTriIndex + 1] = (sectionIndex + 1) * eachSectionVertiesCount + j;
                    forwardTriangles[startTriIndex + 2] = (sectionIndex + 1) * eachSectionVertiesCount + j + 1 - isLastVertexInSection;

                    forwardTriangles[startTriIndex + 3] = sectionIndex * eachSectionVertiesCount + j;
                    forwardTriangles[startTriIndex + 4] = (sectionIndex + 1) * eachSectionVertiesCount + j + 1 - isLastVertexInSection;
                    forwardTriangles[startTriIndex + 5] = sectionIndex * eachSectionVertiesCount + j + 1 - isLastVertexInSection;
                }
            }

            triangles.AddRange(forwardTriangles);
        }
        if ((targetNormalDiretion & NormalDirection.Back) != 0)
        {

            // These are the same quads with the winding reversed. With Both, the skin becomes
            // two-sided through duplicated triangles.
            int[] forwardTriangles = new int[
                     ((targetCurvySpline.ControlPointCount - 1 + closeNum)) * eachSectionVertiesCount * 2 * 3];

            for (int i = 0, n = (targetCurvySpline.ControlPointCount - 1 + closeNum); i < n; i++)
            {
                int sectionIndex = i;
                for (int j = 0; j < eachSectionVertiesCount; j++)
                {
                    int isLastVertexInSection = 0;
                    if (j == eachSectionVertiesCount - 1)
                    {
                        isLastVertexInSection = eachSectionVertiesCount;
                    }

                    int startTriIndex = sectionIndex * eachSectionVertiesCount * 3 * 2 + j * 3 * 2;

                    forwardTriangles[startTriIndex] = sectionIndex * eachSectionVertiesCount + j;
                    forwardTriangles[startTriIndex + 1] = (sectionIndex + 1) * eachSectionVertiesCount + j + 1 - isLastVertexInSection;
                    forwardTriangles[startTriIndex + 2] = (sectionIndex + 1) * eachSectionVertiesCount + j;

                    forwardTriangles[startTriIndex + 3] = sectionIndex * eachSectionVertiesCount + j;
                    forwardTriangles[startTriIndex + 4] = sectionIndex * eachSectionVertiesCount + j + 1 - isLastVertexInSection;
                    forwardTriangles[startTriIndex + 5] = (sectionIndex + 1) * eachSectionVertiesCount + j + 1 - isLastVertexInSection;


                }
            }
            triangles.AddRange(forwardTriangles);
        }

        mesh.vertices = vertexs;


        mesh.tangents = tangents;
        mesh.normals = normals;
        mesh.triangles = triangles.ToArray();

        // UVs are derived from vertex positions, so this runs after mesh.vertices is set.
        UpdateMeshUv(mesh, eachSectionVertiesCount);


        return mesh;
    }

    /// <summary>
    /// Gives each ring vertex a V from a fixed per-slot table and a U that accumulates the distance
    /// from the previous ring, divided by textureUnitSize.x.
    /// </summary>
    public void UpdateMeshUv(Mesh mesh, int eachSectionVertiesCount)
    {
        if (mesh == null)
        {
            return;
        }

        Vector3[] vertics = mesh.vertices;

        Vector2[] uvs = new Vector2[vertics.Length];

        float texturePoint = 0.5f;
        List<float> uvUseList = new List<float>();
        if (mirrorDirection == MirrorDirection.Horizontal)
        {
            // The V values unroll the outline around 0.5, scaled by textureUnitSize.y. For
            // example, size (2,1) with unit 1 and offset 0 gives 0, -1, 0, 1, 2, 1 for vertices 0
            // to 5. percentValue is not used, so an inner skin gets the same V values as the outer
            // one.
            uvUseList.Add(texturePoint - (rectangeSize.y / 2) / textureUnitSize.y + textureUVOffset.y);
            uvUseList.Add(texturePoint - (rectangeSize.x / 2 + rectangeSize.y / 2) / textureUnitSize.y + textureUVOffset.y);
            uvUseList.Add(texturePoint - (rectangeSize.y / 2) / textureUnitSize.y + textureUVOffset.y);
            uvUseList.Add(texturePoint + (rectangeSize.y / 2) / textureUnitSize.y + textureUVOffset.y);
            uvUseList.Add(texturePoint + (rectangeSize.x / 2 + rectangeSize.y / 2) / textureUnitSize.y + textureUVOffset.y);
            uvUseList.Add(texturePoint + (rectangeSize.y / 2) / textureUnitSize.y + textureUVOffset.y);
        }
        else
        {
            // For the vertical layout with size (2,1), unit 1 and offset 0, this gives -0.5, 1.5,
            // 2, 1.5, -0.5, -1.
            uvUseList.Add(texturePoint - (rectangeSize.x / 2) / textureUnitSize.y + textureUVOffset.y);
            uvUseList.Add(texturePoint + (rectangeSize.x / 2) / textureUnitSize.y + textureUVOffset.y);
            uvUseList.Add(texturePoint + (rectangeSize.x / 2 + rectangeSize.y / 2) / textureUnitSize.y + textureUVOffset.y);
            uvUseList.Add(texturePoint + (rectangeSize.x / 2) / textureUnitSize.y + textureUVOffset.y);
            uvUseList.Add(texturePoint - (rectangeSize.x / 2) / textureUnitSize.y + textureUVOffset.y);
            uvUseList.Add(texturePoint - (rectangeSize.x / 2 + rectangeSize.y / 2) / textureUnitSize.y + textureUVOffset.y);

        }

        float preVertexCenterUValue = 0;
        float firstVertexCenterUValue = 0;

        for (int i = 0; i < vertics.Length; i++)
        {
            // Rings are handled whole, and preVertexCenterUValue carries the previous ring's
            // average U into the next ring.
            if (i % eachSectionVertiesCount == 0)
            {
                int secIndexValue = i / eachSectionVertiesCount;
                firstVertexCenterUValue = 0;
                for (int j = 0; j < eachSectionVertiesCount; j++)
                {
                    uvs[i + j].y = uvUseList[j];

                    // True for every ring after the first. The first ring starts at
                    // textureUVOffset.x.
                    if (i + j >= eachSectionVertiesCount)
                    {
                        float preValue = preVertexCenterUValue;

                        // ControlPointPosition starts all vertices from the previous ring's
                        // average U, VerticsPosition starts each slot from its own previous U, and
                        // the third mode uses the midpoint of those two.
                        if (uvMode == SectionVerticalUvMode.ControlPointPosition)
                        {
                            preValue = preVertexCenterUValue;
                        }
                        else if (uvMode == SectionVerticalUvMode.VerticsPosition)
                        {
                            preValue = uvs[i + j - eachSectionVertiesCount].x;
                        }

                        else if (uvMode == SectionVerticalUvMode.VerticsAndControlPointPosition)
                        {
                            preValue = preVertexCenterUValue + (uvs[i + j - eachSectionVertiesCount].x - preVertexCenterUValue) / 2;
                        }

                        // For example, with a previous value of 0, a vertex 3 units from its
                        // predecessor and a unit size of 1.5, U = 2.
                        uvs[i + j].x = preValue + (vertics[i + j] - vertics[i + j - eachSectionVertiesCount]).magnitude / textureUnitSize.x;
                    }
                    else
                    {
                        uvs[i + j].x = textureUVOffset.x;
                    }

                    firstVertexCenterUValue += uvs[i + j].x;
                }

                // The average U of this ring, which is the starting value for the next ring in
                // ControlPointPosition mode.
                preVertexCenterUValue = firstVertexCenterUValue / eachSectionVertiesCount;
            }
        }

        mesh.uv = uvs;
    }


    /// <summary>
    /// Merges exactly two meshes, a first and then b.
    /// </summary>
    public Mesh CombineMesh(Mesh a, Mesh b)
    {
        List<Mesh> meshs = new List<Mesh>();
        meshs.Add(a);
        meshs.Add(b);
        return CombineMesh(meshs);
    }

    /// <summary>
    /// Concatenates vertices, UVs, tangents and normals in list order, and shifts each mesh's
    /// triangle indices by the vertex count gathered before it. A null or empty list returns null.
    /// </summary>
    public Mesh CombineMesh(List<Mesh> meshList)
    {
        if (meshList == null || meshList.Count == 0)
        {
            return null;
        }

        List<Vector3> vertices = new List<Vector3>();
        List<Vector2> uvs = new List<Vector2>();
        List<Vector4> tangents = new List<Vector4>();
        List<Vector3> normals = new List<Vector3>();
        List<int> triangles = new List<int>();

        Mesh mesh = new Mesh();
        int previousTriIndexValue = 0;
        for (int i = 0; i < meshList.Count; i++)
        {
            if (meshList[i] == null)
            {
                continue;
            }

            vertices.AddRange(meshList[i].vertices);
            uvs.AddRange(meshList[i].uv);
            tangents.AddRange(meshList[i].tangents);
            normals.AddRange(meshList[i].normals);

            if (i != 0)
            {
                // The offset grows by the preceding entry's vertex count. For example, with two
                // 18-vertex meshes, index 0 of the second mesh becomes 18.
                previousTriIndexValue += meshList[i - 1].vertexCount;
            }

            for (int j = 0; j < meshList[i].triangles.Length; j++)
            {
                triangles.Add(meshList[i].triangles[j] + previousTriIndexValue);
            }
        }

        mesh.vertices = vertices.ToArray();
        mesh.uv = uvs.ToArray();
        mesh.tangents = tangents.ToArray();
        mesh.normals = normals.ToArray();
        mesh.triangles = triangles.ToArray();
        return mesh;
    }

    public enum MirrorDirection
    {
        Horizontal,
        Vertical,
    }
}
