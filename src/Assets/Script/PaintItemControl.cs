using UnityEngine;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;
public class PaintItemControl : MonoBehaviour, IEnhancedScrollerDelegate {
	private SmallList<GDEItemData> _data;
	public EnhancedScroller scroller;

	public EnhancedScrollerCellView cellViewPrefab;

	public Garage garage;

	public float CellViewSize = 113f;

	/// <summary>
	/// The delegate must be in place before LoadData, since ReloadData queries it for the cell
	/// count.
	/// </summary>
	void Start(){
		scroller.Delegate = this;
		LoadData ();
	}
		
	/// <summary>
	/// Builds dataNumberMuti back-to-back copies of the current car's paint list. When nowCar
	/// changes, FreshView with reloadData true rebuilds it at the new length.
	/// </summary>
	private void LoadData() {
		_data = new SmallList<GDEItemData>();
		for(int x = 0; x < scroller.dataNumberMuti; x++){
			for (int i = 0; i < garage.cars [garage.nowCar].paint_list.Count; ++i) {
				_data.Add (garage.cars [garage.nowCar].paint_list [i]);
			}
		}
		scroller.ReloadData();
	}

	/// <summary>
	/// Aims at the second copy, two entries before item_i. With 5 paints and dataNumberMuti 3,
	/// Count is 15 and item_i 3 jumps to index 6.
	/// </summary>
	public void JumpTo(int item_i){
		if (_data != null) {
			scroller.JumpToDataIndex (item_i-2 + (_data.Count / scroller.dataNumberMuti), 0, 0);
		}
	}

	/// <summary>
	/// Pass reloadData true when the list length can change. Without it only the visible cells are
	/// redrawn, and the cell count stays as before.
	/// </summary>
	public void FreshView(bool reloadData = false){
		if (_data != null) {
			_data.Clear ();
			for (int x = 0; x < scroller.dataNumberMuti; x++) {
				for (int i = 0; i < garage.cars [garage.nowCar].paint_list.Count; ++i) {
					_data.Add (garage.cars [garage.nowCar].paint_list [i]);
				}
			}
		}
		if (reloadData) {
			scroller.ReloadData ();
		}
		scroller.RefreshActiveCellViews ();
	}


	#region EnhancedScroller Handlers

	/// <summary>
	/// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
	/// </summary>
	/// <param name="scroller">The scroller that is requesting the data size</param>
	/// <returns>The number of cells</returns>
	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		// in this example, we just pass the number of our data elements
		return _data.Count;
	}
	
	/// <summary>
	/// This tells the scroller what the size of a given cell will be. Cells can be any size and do not have
	/// to be uniform. For vertical scrollers the cell size will be the height. For horizontal scrollers the
	/// cell size will be the width.
	/// </summary>
	/// <param name="scroller">The scroller requesting the cell size</param>
	/// <param name="dataIndex">The index of the data that will be displayed</param>
	/// <returns>The size of the cell</returns>
	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return CellViewSize;
	}
	
	/// <summary>
	/// Gets the cell to be displayed. You can have numerous cell types, allowing variety in your list.
	/// Some examples of this would be headers, footers, and other grouping cells.
	/// </summary>
	/// <param name="scroller">The scroller requesting the cell</param>
	/// <param name="dataIndex">The index of the data to display</param>
	/// <param name="cellIndex">The index of the list. This will likely differ from the dataIndex if the scroller is looping</param>
	/// <returns>The cell for the scroller to use</returns>
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) {
		// first, we get a cell from the scroller by passing a prefab.
		// if the scroller finds one it can recycle it will do so, otherwise
		// it will create a new cell.
		CarItemsView cellView = scroller.GetCellView(cellViewPrefab) as CarItemsView;

		// set the name of the game object to the cell's data index.
		// this is optional, but it helps up debug the objects in 
		// the scene hierarchy.
		cellView.name = "Cell_" + dataIndex + "_" + (dataIndex % (_data.Count / scroller.dataNumberMuti));
		// Position within one copy of the paint list, used when the jump ends. With 15 entries and
		// dataNumberMuti 3, dataIndex 11 gives 11 % 5 = 1.
		cellView.number = dataIndex % (_data.Count / scroller.dataNumberMuti);
		// in this example, we just pass the data to our cell's view which will update its UI
		cellView.parentEnhancedScroller = scroller;
		cellView.garage = garage;
		cellView.SetData(_data[dataIndex]);

		return cellView;
	}
	#endregion
}
