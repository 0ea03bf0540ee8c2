/*
 * Tracks the current page of a paged view, clamping or wrapping page indices and raising events
 * when the page changes. Every page change goes through SetAndClampNowPageIndex, which writes the
 * private nowPage setter. That setter records the direction and fires pageChangeEvent only when
 * the value actually differs. FixToPagePosition is an empty hook that subclasses can override to
 * snap to the page without animation.
 */
using UnityEngine;
using UnityEngine.Events;

public class PageSelect : MonoBehaviour
{
	[System.Serializable] public class EndDragChangeEvent : UnityEvent<int> {};

	[SerializeField] private int _nowPage = 0;

	public UnityEvent pageChangeEvent = new UnityEvent();
	public EndDragChangeEvent pageEndDragEvnet = new EndDragChangeEvent();
	public int elementsCountPerPage = 1;
	public bool loop = false;
	
	/// <summary>
	/// Stays 0 until the first page change, then holds +1 for a forward change or -1 for a backward
	/// one.
	/// </summary>
	public int lastChangeDirection
	{
		get;
		private set;
	}

	[ContextMenu("TriggerPageChangeEvent")]
	public void TriggerPageChangeEvent()
	{
		if(pageChangeEvent != null)
			pageChangeEvent.Invoke();
	}

	[ContextMenu("TriggerPageEndDragEvent")]
	public void TriggerPageEndDragEvent()
	{
		if(pageEndDragEvnet != null)
			pageEndDragEvnet.Invoke(lastChangeDirection);
	}

	public int nowPage{
		get{
			return _nowPage;
		}
		private set{
			if(_nowPage != value){
				var oldPage = _nowPage;
				_nowPage = value;
				// With loop on and maxPage 5, going from 4 to 0 counts as forward (+1) and going
				// from 0 to 4 counts as backward (-1), treating these as wrap-around steps. Going
				// from 3 to 1 gives -1.
				lastChangeDirection = (oldPage > value && !(loop && maxPage > 2 && oldPage == maxPage-1 && value == 0)) || (oldPage == 0 && value == maxPage-1)? -1: 1;
				TriggerPageChangeEvent();
			}
		}
	}

	public int _maxPage = 5;
	public int maxPage
	{
		get { return _maxPage; }
		set {
			if(_maxPage != value){
				// At least one page always exists, and the current page is reclamped or rewrapped
				// to the new count.
				if(value < 1)
					value = 1;
				_maxPage = value;
				SetAndClampNowPageIndex(nowPage);
			}
		}
	}

	public void SetMaxPage(int _totalCount, int countPerPage)
	{
		elementsCountPerPage = countPerPage;
		SetMaxPage(_totalCount);
	}

	public void SetMaxPage(int _totalCount)
	{
		// Ceiling division: 11 elements at 5 per page give 10/5 + 1 = 3 pages, 10 elements give 2,
		// and 0 elements give 1.
		maxPage = (_totalCount - 1)/elementsCountPerPage + 1;
	}

	public int GetElementPageIndex(int elementIndex){
		return elementIndex/elementsCountPerPage;
	}

	public bool IsFirstPage{
		get{ 
			return nowPage == 0;
		}
	}

	public bool IsLastPage{
		get{ 
			return nowPage == maxPage-1;
		}
	}

	public bool IsPrePageActionAble{
		get{ 
			return loop || !IsFirstPage;
		}
	}

	public bool IsNextPageActionAble{
		get{ 
			return loop || !IsLastPage;
		}
	}

	public virtual void PageStep(int step){
		SetAndClampNowPageIndex(nowPage + step);
	}

	public virtual void PageStep(int step,bool withoutTween){
		SetAndClampNowPageIndex(nowPage + step,withoutTween);
	}

	public virtual void SetAndClampNowPageIndex(int pageIndex){
		SetAndClampNowPageIndex (pageIndex, false);
	}

	public virtual void SetAndClampNowPageIndex(int pageIndex,bool withoutTween)
	{
		if (!loop) {
			nowPage = Mathf.Clamp (pageIndex, 0, maxPage-1);
		} else {
			// Adds whole cycles until the index is non-negative so the modulo yields a valid page.
			// With 5 pages, -1 becomes 4 and 7 becomes 2.
			while(pageIndex < 0 && maxPage > 0){
				pageIndex += maxPage;
			}
			nowPage = pageIndex % maxPage;
		}

		if(withoutTween)
			FixToPagePosition();
	}

	public virtual void FixToPagePosition()
	{
	}
}
