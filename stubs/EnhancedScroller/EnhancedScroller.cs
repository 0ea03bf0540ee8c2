// Stand-in for EnhancedScroller (asset-store package, not served by any registry): a looping horizontal scroller showing 2*centerNumber+1 recycled cells from the index last jumped or dragged to.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class SmallList<T>
    {
        readonly List<T> items = new List<T>();

        public int Count => items.Count;

        public T this[int i] => items[i];

        public void Add(T item) => items.Add(item);

        public void Clear() => items.Clear();
    }

    public class EnhancedScroller : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        /// <summary>
        /// EnhancedScroller's TweenType has many more easing kinds, such as spring and easeInQuad;
        /// this stub has only these two.
        /// </summary>
        public enum TweenType { immediate, linear }

        // How many copies of the real list the delegate's data holds (for looping).
        public int dataNumberMuti = 1;
        // How many visible cells stand before the centre one.
        public int centerNumber = 2;

        public event Action<int> DragEndEvent;

        readonly SmallList<EnhancedScrollerCellView> _activeCellViews = new SmallList<EnhancedScrollerCellView>();
        readonly List<EnhancedScrollerCellView> _recycledCellViews = new List<EnhancedScrollerCellView>();
        int _firstIndex;
        float _dragPosition;

        public IEnhancedScrollerDelegate Delegate { get; set; }

        public SmallList<EnhancedScrollerCellView> activeCellViews => _activeCellViews;

        public int NumberOfCells => Delegate != null ? Delegate.GetNumberOfCells(this) : 0;

        public void ReloadData()
        {
            Layout(_firstIndex);
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            EnhancedScrollerCellView cellView = _recycledCellViews.Find(c => c.cellIdentifier == cellPrefab.cellIdentifier);
            if (cellView != null)
            {
                _recycledCellViews.Remove(cellView);
            }
            else
            {
                cellView = Instantiate(cellPrefab);
                cellView.transform.SetParent(transform, false);
            }
            cellView.gameObject.SetActive(true);
            return cellView;
        }

        public void RefreshActiveCellViews()
        {
            for (int i = 0; i < _activeCellViews.Count; i++)
                _activeCellViews[i].RefreshCellView();
        }

        public void RefreshActive()
        {
            RefreshActiveCellViews();
        }

        public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0, float cellOffset = 0, bool useSpacing = true,
            TweenType tweenType = TweenType.immediate, float tweenTime = 0f, Action jumpComplete = null)
        {
            // scrollerOffset, cellOffset and useSpacing are ignored here, unlike EnhancedScroller,
            // which uses them to place the jumped-to cell.
            if (tweenType == TweenType.immediate || tweenTime <= 0f)
            {
                Layout(dataIndex);
                if (jumpComplete != null) jumpComplete();
            }
            else
            {
                StartCoroutine(TweenJump(dataIndex, tweenTime, jumpComplete));
            }
        }

        /// <summary>
        /// Unlike EnhancedScroller, which scrolls smoothly over tweenTime, this stub waits
        /// tweenTime and then lays the cells out at once.
        /// </summary>
        IEnumerator TweenJump(int dataIndex, float tweenTime, Action jumpComplete)
        {
            float time = 0f;
            while (time + 1e-5f < tweenTime)
            {
                yield return null;
                time += Time.deltaTime;
            }
            Layout(dataIndex);
            if (jumpComplete != null) jumpComplete();
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _dragPosition = _firstIndex;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (NumberOfCells > 0)
                _dragPosition -= eventData.delta.x / Delegate.GetCellViewSize(this, _firstIndex);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            int count = NumberOfCells;
            if (count == 0) return;
            Layout(Mathf.RoundToInt(_dragPosition));
            if (DragEndEvent != null) DragEndEvent((_firstIndex + centerNumber) % count % (count / dataNumberMuti));
        }

        // Shows the visible cells from firstIndex on (wrapping round the data), re-using the cells shown before.
        void Layout(int firstIndex)
        {
            int count = NumberOfCells;
            _firstIndex = count > 0 ? (firstIndex % count + count) % count : firstIndex;
            for (int i = 0; i < _activeCellViews.Count; i++)
            {
                _activeCellViews[i].active = false;
                _recycledCellViews.Add(_activeCellViews[i]);
            }
            _activeCellViews.Clear();
            for (int i = 0; count > 0 && i < 2 * centerNumber + 1; i++)
            {
                int cellIndex = _firstIndex + i;
                EnhancedScrollerCellView cellView = Delegate.GetCellView(this, cellIndex % count, cellIndex);
                cellView.dataIndex = cellIndex % count;
                cellView.cellIndex = cellIndex;
                cellView.active = true;
                cellView.parentEnhancedScroller = this;
                cellView.transform.SetSiblingIndex(i);
                _activeCellViews.Add(cellView);
            }
            foreach (EnhancedScrollerCellView cellView in _recycledCellViews)
                cellView.gameObject.SetActive(false);
        }
    }
}
