/*
 * Turns a Curvy spline into a cross-section mesh. There is one vertex per control point at its
 * local position, with axes mirrored on request, plus a copy of the first vertex for a closed
 * spline; U comes from distance along the spline and V is 0. The section has no triangles.
 * UpdateMesh either hands it to SetMesh as it is or, when preViewDistance is nonzero, extrudes it
 * into a visible strip. uvList is passed by ref, so hand-entered values stay in place in Custom
 * mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class CurvySplineSectionAssetMaker : CurvySplineMeshMaker {

	//Section
	public bool mirrorX = false;
	public bool mirrorY = false;
	public bool mirrorZ = false;

	//Uv
	public SectionHorizontalUvMode uvMode;
	public Mesh sectionMesh;
	public List<float> uvList = new List<float>();
	public SectionHorizontalUvAlign uvAlign = SectionHorizontalUvAlign.Middle;
	public float preViewDistance = 1f;

	/// <summary>
	/// uvUnitLength, uvTileValue and uvOffset read and write textureUnitSize.x, textureUnitSize.y
	/// and textureUVOffset.x, so editing either name changes the same value.
	/// </summary>
	public float uvUnitLength {
		get {
			return textureUnitSize.x;
		} 
		set {
			textureUnitSize.x = value;
		}
	}

	public float uvTileValue {
		get {
			return textureUnitSize.y;
		} 
		set {
			textureUnitSize.y = value;
		}
	}

	public float uvOffset {
		get {
			return textureUVOffset.x;
		} 
		set {
			textureUVOffset.x = value;
		}
	}

	/// <summary>
	/// Any nonzero distance turns the preview on, including a negative one, which extrudes toward
	/// -Z.
	/// </summary>
	public bool preView{
		get{
			return Mathf.Abs (preViewDistance) > 0;
		}
	}

	[ContextMenu("UpdateMesh")]
	public override void UpdateMesh(){
		CurvySplineCheck ();

		if (targetMeshFilter == null || targetCurvySpline == null) {
			return;
		}

		// The built section is stored in sectionMesh even while the preview is shown. If fewer
		// than two points make it null, the preview path logs an error and SetMesh receives null.
		sectionMesh = CreateSectionMesh (targetCurvySpline, mirrorX, mirrorY, mirrorZ,ref uvList,uvAlign, uvMode, 
			                         uvUnitLength, uvTileValue, uvOffset);

		if (preView) {
			SetMesh (CreatePreviewMesh (transform, sectionMesh, preViewDistance));
		}else{
			SetMesh (sectionMesh);
		}

		base.UpdateMesh ();
	}


	static Mesh CreatePreviewMesh(Transform target ,Mesh sectionMesh,float distance){
		if(sectionMesh==null){
			Debug.LogError ("Section Mesh is null");
			return null;
		}

		Mesh previewMesh = new Mesh ();
		List<Vector3> preVertexList = new List<Vector3> ();

		// The section vertices appear twice: the first copy stays in place and the second is
		// shifted by distance along local +Z.
		preVertexList.AddRange (sectionMesh.vertices);
		preVertexList.AddRange (sectionMesh.vertices);

		List<Vector2> preUVList = new List<Vector2> ();
		preUVList.AddRange (sectionMesh.uv);
		preUVList.AddRange (sectionMesh.uv);

		List<Vector4> preTangents=new List<Vector4>();
		preTangents.AddRange (sectionMesh.tangents);
		preTangents.AddRange (sectionMesh.tangents);
		Vector4 tangentValue = new Vector4 (1, 0, 0, 1);

		List<Vector3> preNormalList = new List<Vector3> ();
		preNormalList.AddRange (sectionMesh.normals);
		preNormalList.AddRange (sectionMesh.normals);

		//Modify Vertics
		for (int i = sectionMesh.vertices.Length; i < preVertexList.Count; i++) {
			Vector3 tmpPreVertex= preVertexList[i];
			tmpPreVertex = tmpPreVertex + Vector3.forward * distance;
			preVertexList [i] = tmpPreVertex;
		}

		//Modify Triangle
		int[] preTriList=new int[(sectionMesh.vertices.Length-1)*6];
		// Neighbouring section vertices k and k+1 and their shifted copies n+k and n+k+1 form two
		// triangles. n vertices give n-1 quads; for example, 5 vertices give 24 indices.
		for (int i = 0; i < preTriList.Length; i+=6) {
			int tmpIndex = i / 6;


			preTriList [i] = tmpIndex;
			preTriList [i + 1] = tmpIndex + sectionMesh.vertices.Length;
			preTriList [i + 2] = tmpIndex + sectionMesh.vertices.Length + 1;
			preTriList [i + 3] = tmpIndex;
			preTriList [i + 4] = tmpIndex + sectionMesh.vertices.Length + 1;
			preTriList [i + 5] = tmpIndex + 1;
		}


		//Modify Uv
		for (int i = sectionMesh.uv.Length; i < preUVList.Count; i++) {
			// The shifted copy gets V = 1, so the strip spans V from 0 to 1, with U taken from the
			// section.
			Vector2 tmpUV=preUVList [i];
			tmpUV=new Vector2(tmpUV.x,1);
			preUVList [i]=tmpUV;
		}

		previewMesh.vertices = preVertexList.ToArray ();
		previewMesh.uv = preUVList.ToArray ();
		previewMesh.tangents = preTangents.ToArray ();
		previewMesh.triangles = preTriList;
		previewMesh.normals = preNormalList.ToArray ();
		return previewMesh;
	}

	public static Mesh CreateSectionMesh(CurvySpline sectionSpline,bool mirrorX,bool mirrorY,bool mirrorZ
		,ref List<float> uvList,SectionHorizontalUvAlign uvAlign,SectionHorizontalUvMode uvMode,
		float uvUnitLength,float uvTileValue,float uvOffset){
		// The spline is dirtied and refreshed before its count, distances and length are read.
		sectionSpline.SetDirtyAll ();
		sectionSpline.Refresh ();

		if (sectionSpline.ControlPointCount < 2) {
			Debug.LogError ("Point Count Limit Large Than 1");
			return null;
		}

		//Caculate Uv
		if (uvList.Count < sectionSpline.ControlPointCount || uvMode!=SectionHorizontalUvMode.Custom) {
			// The list is rebuilt unless the mode is Custom and it already has an entry for each
			// control point. Custom values are replaced only when there are too few.
			uvList.Clear ();
			for (int i = 0; i < sectionSpline.ControlPointCount; i++) {
				// With mirrorX, the points are walked from last to first, so uvList entry i and
				// vertex i follow the same reversed order.
				int controlPointIndex = mirrorX ? sectionSpline.ControlPointCount - 1 - i : i;
				uvList.Add (CaculateUVValue (
					sectionSpline.ControlPoints[controlPointIndex].Distance, sectionSpline.Length, uvAlign,
					uvMode, uvUnitLength, uvTileValue, uvOffset));
			}
		}

		// Index of the closing vertex, one past the last control point.
		int mirroSecValue=sectionSpline.ControlPointCount;
		int closeNum = sectionSpline.Closed ? 1 : 0;

		Mesh sectionMesh = new Mesh ();
		Vector3[] sectionVertexs = new Vector3[
			(sectionSpline.ControlPointCount +closeNum)];
		Vector2[] sectionUvs = new Vector2[sectionVertexs.Length];
		Vector4[] sectionTangents = new Vector4[sectionVertexs.Length];
		Vector4 tangentValue = new Vector4 (1, 0, 0, 1);

		Vector3[] sectionNormals = new Vector3[sectionVertexs.Length];
		Vector3 sectionNormalValue = new Vector3 (0, 1, 0);

		for (int i = 0; i < sectionSpline.ControlPointCount; i++) {
			int controlPointIndex = mirrorX ? sectionSpline.ControlPointCount - 1 - i : i;
			// Local positions are used, so the section lies in the spline object's own space.
			// InverseValue negates the chosen axes.
			Vector3 tmpSectionPosition=sectionSpline.ControlPoints[controlPointIndex].transform.localPosition;
			tmpSectionPosition = InverseValue (tmpSectionPosition, mirrorX, mirrorY, mirrorZ);
			sectionVertexs [i] = tmpSectionPosition;

			sectionUvs[i].x=uvList[i];
			sectionUvs[i].y=0;
			sectionTangents[i]=tangentValue;
			sectionNormals[i]=sectionNormalValue;

		}

		//Close the section on its first vertex, one whole length along the uv
		if (sectionSpline.Closed) {
			// closeUvLength is the U span of the whole spline. The closing vertex repeats vertex
			// 0's position but sits one span further along U, or one span back when mirrorX
			// reverses the order, so U does not jump back at the seam. In stretch mode with tile 1
			// the span is 1, so a start U of 0 closes at 1.
			float closeUvLength = CaculateUVValue (sectionSpline.Length, sectionSpline.Length, uvAlign, uvMode, uvUnitLength, uvTileValue, uvOffset)
				- CaculateUVValue (0, sectionSpline.Length, uvAlign, uvMode, uvUnitLength, uvTileValue, uvOffset);
			sectionVertexs [mirroSecValue] = sectionVertexs [0];
			sectionUvs [mirroSecValue].x = uvList [0] + (mirrorX ? -closeUvLength : closeUvLength);
			sectionTangents [mirroSecValue] = tangentValue;
			sectionNormals [mirroSecValue] = sectionNormalValue;
		}
			
		List<int> triangles = new List<int> ();

		sectionMesh.vertices = sectionVertexs;
		sectionMesh.uv=sectionUvs;
		sectionMesh.tangents = sectionTangents;
		// The triangle list is empty, so the section is a vertex outline only.
		sectionMesh.triangles = triangles.ToArray ();
		sectionMesh.normals = sectionNormals;

		return sectionMesh;
	}

	/// <summary>
	/// Caculates the U value.
	/// </summary>
	/// <returns>The UV value.</returns>
	/// <param name="distance">Distance.</param>
	/// <param name="totalLength">Total length.</param>
	/// <param name="uvAlign">Uv align.</param>
	/// <param name="uvMode">Uv mode.</param>
	/// <param name="uvUnitLength">Uv unit length.</param>
	/// <param name="uvTileValue">Uv tile value.</param>
	/// <param name="uvOffset">Uv offset.</param>
	public static float CaculateUVValue(float distance,float totalLength,
		SectionHorizontalUvAlign uvAlign,SectionHorizontalUvMode uvMode
		,float uvUnitLength,float uvTileValue,float uvOffset){
		float vertexUvValue=0;//Default
		// In FixLength mode the unit is uvUnitLength divided by uvTileValue. Any other mode uses
		// the whole spline length as the unit.
		if (uvMode == SectionHorizontalUvMode.FixLength) {
			uvUnitLength /= uvTileValue;
		} else {
			uvUnitLength = totalLength;
		}

		vertexUvValue = distance / (uvUnitLength);

		// Alignment only applies in FixLength mode. Middle adds half of (unit - total)/unit, and
		// any other non-Left value adds all of it. For example, with unit 4, total 2, distance 1,
		// tile 1, offset 0 and Middle, the result is 0.25 + 0.25 = 0.5.
		if (uvMode == SectionHorizontalUvMode.FixLength && uvAlign != SectionHorizontalUvAlign.Left) {
			float fixOffset = (uvUnitLength - totalLength) / uvUnitLength;

			if (uvAlign == SectionHorizontalUvAlign.Middle) {
				vertexUvValue += fixOffset / 2;
			} else {
				vertexUvValue += fixOffset;
			}
		}

		vertexUvValue += uvOffset;


		// The offset is added before the multiplication, so it is also scaled by uvTileValue.
		vertexUvValue *= uvTileValue;

		return vertexUvValue;
	}

	static Vector3 InverseValue(Vector3 vectorValue,bool mirrorX,bool mirrorY,bool mirrorZ){
		if (mirrorX) {
			vectorValue.x = -vectorValue.x;
		}

		if (mirrorY) {
			vectorValue.y = -vectorValue.y;
		}

		if (mirrorZ) {
			vectorValue.z = -vectorValue.z;
		}

		return vectorValue;
	}
}
