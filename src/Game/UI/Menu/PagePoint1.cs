/*
 * Draws one page-indicator dot per page of selector and highlights the current page every frame.
 * Invoke delays Creat by 0.1 seconds after Start, so selector.maxPage is read only then.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PagePoint1 : MonoBehaviour {
	public Sprite choosePoint;
	public Sprite noChoosePoint;
	public float xDistance=10f;
	public float yDistance=0;
	public Vector2 positionOffset;

    public PageSelect selector;
	public bool freashPositionInRuntime=false;
	
	public List<Image> points=new List<Image>();
	// Use this for initialization
	void Start () {
		points.Clear ();
		Invoke ("Creat",0.1f);
	}
	public void Creat()
	{
	// Destroys the dots from any earlier call before making new ones, so repeated calls do not
	// pile up dots.
	for (int i = 0; i < points.Count; i++) {
			
			if(points[i]!=null)
			{
			Destroy(points[i].gameObject);
			}
		}
		points.Clear ();

		for (int i = 0; i < selector.maxPage; i++) {

			GameObject copyobj=new GameObject();
			copyobj.AddComponent<Image>().rectTransform.sizeDelta=Vector2.zero;
		
			copyobj.name="point" + i;
			copyobj.transform.SetParent(transform);
			copyobj.transform.localScale=Vector3.one;
				points.Add (copyobj.GetComponent<Image>());
		


		}
		FreashPosition ();

	}

	void FreashPosition()
	{

		for(int i=0;i<points.Count;i++)
		{
			// Dot i sits at i times (xDistance, yDistance), plus positionOffset. With xDistance
			// 10, dot 3 is at (30, 0) plus the offset.
			points[i].GetComponent<RectTransform>().anchoredPosition=new Vector2(i*xDistance,i*yDistance)+positionOffset;
		}

	}
	void FreashPoint()
	{
        // Skipped until Creat has made the dots. selector.nowPage must be lower than points.Count.
        if (points.Count != 0) { 
		for(int i=0;i<points.Count;i++)
		{
			points[i].sprite=noChoosePoint;
			points[i].SetNativeSize();
		}
		 points[selector.nowPage].sprite=choosePoint;
			 points[selector.nowPage].SetNativeSize();

		}
	}
	// Update is called once per frame
	void Update () {
		if (freashPositionInRuntime) {
			FreashPosition ();
		
		}
		FreashPoint ();
	}
}
