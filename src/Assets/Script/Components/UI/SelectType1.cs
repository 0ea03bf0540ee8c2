using UnityEngine;

public class SelectType1 : PageSelect
{
	public Transform content;

	void Start()
	{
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
		for (int i = 0; i < content.childCount; i++)
		{
			content.GetChild(i).gameObject.SetActive(GetElementPageIndex(i) == nowPage);
		}
	}
}
