namespace EnhancedUI.EnhancedScroller {

	/// <summary>
	/// This base class should be inherited by other
	/// cell view components that relate to the scroller. 
	/// 
	/// This provides two important pieces of data:
	/// 
	/// 1. a cellIdentifier which is used in the scroller
	/// to know which type of cells can be used for display.
	/// 
	/// 2. the dataIndex of the cell view.
	/// </summary>
	public class EnhancedScrollerCellView : UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// Place this value in the containing scroller's delegate method 
		/// GetCellviewSize(...) and GetCellView(...).
		/// 
		/// This identifier is used to determine which type of cells get recycled.
		/// Recycled cells can be reused if they match their identifier.
		/// </summary>
		public string cellIdentifier;
		
		/// <summary>
		/// This gets set by the scroller. This is the linear position of the cell in the data list from the scroller's
		/// delegate.
		///
		/// For example, given a list of 30 strings, the 20th element of the list has a data index of 19 (the scroller is zero indexed).
		/// You can use this data index to get the string value in the example list: data[dataIndex].
		/// </summary>
		[System.NonSerialized]
		public int dataIndex;
		
		/// <summary>
		/// This gets set by the scroller. This is the linear position of the cell within the pool of cached cell views 
		/// that is maintained by the scroller.
		/// </summary>
		public int cellIndex;
		
		/// <summary>
		/// This gets set by the scroller. This is to know if this cell has been updated at least once since being made active
		/// by the scroller.
		/// </summary>
		[System.NonSerialized]
		public bool active;
		
		/// <summary>
		/// This gets set by the scroller. This is the scroller that contains this cell view.
		/// </summary>
		[System.NonSerialized]
		public EnhancedScroller parentEnhancedScroller;
		
		/// <summary>
		/// This virtual method should be used to update the cell data by subclasses that extend
		/// this base class.
		/// </summary>
		public virtual void RefreshCellView() { }
	}
}
