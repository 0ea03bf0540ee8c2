/*
 * Pages the children of content by activating only those whose page index equals nowPage. It
 * repeats this on every page change and whenever the child count differs from the count last
 * paged.
 */
using UnityEngine;

public class SelectType1 : PageSelect
{
	public Transform content;
	/// <summary>
	/// -1 differs from any child count, zero included, so the first Update always pages the list.
	/// </summary>
	int shownCount = -1;

	//元素增减后（如列表生成）重新分页。
	void Update()
	{
		if (content.childCount != shownCount)
			ShowNowPage();
	}

	public override void SetAndClampNowPageIndex(int pageIndex, bool withoutTween)
	{
		base.SetAndClampNowPageIndex(pageIndex, withoutTween);
		ShowNowPage();
	}

	//只显示当前页的元素。
	public void ShowNowPage()
	{
		shownCount = content.childCount;
		for (int i = 0; i < content.childCount; i++)
		{
			content.GetChild(i).gameObject.SetActive(GetElementPageIndex(i) == nowPage);
		}
	}
}
