/*
 * Builds a horizontally dragged, clipped list of cells, each w by h, plus a separate row object
 * (radioObj) laid out by a UIGrid, and tracks which cell is selected. Fields and setCell must be
 * set before Start, because init reads them once to create the clipping panel, the drag
 * components, the tile list and a collider sized to the data. When a drag ends, OnDragFinished
 * works out a cell index from the panel's clip offset and the drag direction and assigns
 * SelectedIndex. That assignment fires selectChange and springs the panel onto that cell.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	public class FuBenListDrag : MonoBehaviour
	{
		public int w=200;
		public int h=300;
		public UIEventListener.VoidDelegate selectChange;
		/// <summary>
		/// Index into listData read by getSelectedValue; it is changed only through the
		/// SelectedIndex setter.
		/// </summary>
		private int _selectedIndex=0;
		public UIDraggablePanel.OnDragFinished onFinishDrag;
		public TileList.OnSelectionChange onListSelectChange;
		public TileList dragList;
		public UIPanel dragPanel;
		public bool showRadio=true;
		public GameObject radioObj;
		public ArrayList listData;
		/// <summary>
		/// Cell type handed to dragList in init; it stays null unless setCell&lt;T&gt; was called
		/// before Start.
		/// </summary>
		private Type Cell;
		public string selectSpriteName;
		public string groupName;
		public int depth;
		// Use this for initialization
		void Start ()
		{
			this.transform.localScale=new Vector3(1,1,1);
			init ();
		}

		private void init ()
		{
			GameObject panel = UICreate.createGameObject (gameObject, 0, 0);
			dragPanel = panel.AddComponent<UIPanel> ();
			dragPanel.clipping=UIDrawCall.Clipping.SoftClip;
			// The clip rectangle is centred on the panel and is exactly one cell in size, so one
			// cell shows at a time.
			dragPanel.clipRange = new Vector4(0, 0, w, h);
			dragPanel.clipSoftness = new Vector2(1,1);
			dragPanel.depth = 	depth;

			dragPanel.gameObject.AddComponent<UICenterOnChild> ();

			UIDraggablePanel dragCompent=dragPanel.gameObject.AddComponent<UIDraggablePanel>();
			dragCompent.disableDragIfFits=true;
			// A scale of (1,0,0) lets the panel move only along x.
			dragCompent.scale=new Vector3(1,0,0);
			// The caller's onFinishDrag is subscribed whether or not showRadio is set, so it has
			// to be assigned before Start to take effect.
			if(showRadio)
				dragCompent.onDragFinished += this.OnDragFinished;

			dragCompent.onDragFinished +=onFinishDrag;

			dragList = UICreate.createTileList (dragPanel.gameObject, 0, 0);
			dragList.setCellType (Cell);
			dragList.selectSpriteName = selectSpriteName;
			dragList.cellWidth = w;
			dragList.cellHeight = h;
			dragList.onSelectionChange=onListSelectChange;
			// The collider gives drags on the panel a surface to hit; it is only sized below when
			// listData is already set.
			BoxCollider boxCollider = dragPanel.gameObject.AddComponent<BoxCollider> ();
			
			UIDragPanelContents dragContent = dragPanel.gameObject.AddComponent<UIDragPanelContents> ();
			dragContent.draggablePanel = dragCompent;

			radioObj=UICreate.createGameObject(gameObject,0,80);
			radioObj.AddComponent<UIPanel>().depth=depth+1;
			UIGrid grid= radioObj.gameObject.AddComponent<UIGrid> ();
			grid.cellWidth=30;

			if(listData!=null){
				dragList.setListData(listData);
				// Example: with w=200 and 3 items the size is 600 and the centre is 600/2-100=200,
				// so the collider spans x -100 to 500, covering cells centred at 0, 200 and 400.
				boxCollider.size = new Vector3 (w *(listData.Count), h, 1);
				boxCollider.center = new Vector3 (boxCollider.size.x / 2 - w / 2, 0);

				// Shifts the grid left by half its width, e.g. 4 items give x = -4*30/2 = -60.
				radioObj.transform.localPosition=new Vector3(-listData.Count*grid.cellWidth/2,80);
			}

			radioObj.SetActive(showRadio);
		}
		public void setSize(int w,int h){
			this.w=w;
			this.h=h;
		}

		public void setLocation(int x,int y,float z=0){
			this.gameObject.transform.localPosition = new Vector3 (x, y,z);
		}

		public void setListData(List<System.Object> list){
			dragList.setListData (list);
			// Needs init to have run, since dragList and dragPanel are created there; the copy
			// keeps getSelectedValue in step with the shown items.
			listData = new ArrayList (list);
			BoxCollider boxCollider=dragPanel.gameObject.GetComponent<BoxCollider>();
			// The collider follows the same layout as in init.
			boxCollider.size = new Vector3 (w * (list.Count), h, 1);
			boxCollider.center = new Vector3 (boxCollider.size.x / 2 - w / 2, 0);
		}

		public void setListData(ArrayList list){
			listData = list;
			// Before Start this only stores the list, and init applies it later.
			if (dragList != null) {
				dragList.setListData (list);
				BoxCollider boxCollider = dragPanel.gameObject.GetComponent<BoxCollider> ();
				boxCollider.size = new Vector3 (w * (list.Count), h, 1);
				boxCollider.center = new Vector3 (boxCollider.size.x / 2 - w / 2, 0);
				
				// A child count that differs from the item count rebuilds radioObj at x =
				// -count*15 (5 items give -75) and y 80, with a new UIGrid and no UIPanel.
				if (radioObj.transform.childCount != list.Count) {
					DestroyObject (radioObj);
					radioObj = UICreate.createGameObject (gameObject, 0, 0);
					UIGrid grid = radioObj.gameObject.AddComponent<UIGrid> ();
					grid.cellWidth = 30;
					radioObj.transform.localPosition = new Vector3 (-list.Count * 30 / 2, 80);
				}
				
				radioObj.SetActive (showRadio);
			}
		}

		public void setCell<T>(){
			Cell=typeof(T);
		}

		public object  getSelectedValue(){
			// Reads listData, which holds the data last set through either overload.
			return listData[_selectedIndex];
		}

		public int SelectedIndex {
			get {
				return _selectedIndex;
			}
			set{
				// Assigning the current value returns early, so selectChange does not fire and the
				// panel does not move.
				if (this._selectedIndex == value) {
					return;
				}
				this._selectedIndex = value;
				if(this.selectChange!=null){
					this.selectChange(this.gameObject);
				}
				// Cell i is brought into view by moving the panel to x = -i*w, e.g. index 2 with
				// w=200 gives -400.
				SpringPanel.Begin (this.dragPanel.gameObject, new Vector3 (-this._selectedIndex * w, 0, 0), 8);
			}	
		}

		private void OnDragFinished ()
		{
			// Example: clip x 250 with w 200 truncates to 1, and a leftward drag (negative
			// totalDelta.x) raises it to 2. Clip x at or below 0 forces 0, and the result is
			// capped at the last child index of radioObj.
			int index = (int)(dragPanel.clipRange.x / w);
			
			if (UICamera.currentTouch.totalDelta.x < 0) {
				index++;
			}
			if (this.dragPanel.clipRange.x <= 0) {
				index = 0;
			}
			if (index > this.radioObj.transform.childCount - 1) {
				index = this.radioObj.transform.childCount - 1;
			}
			this.SelectedIndex=index;
		}
	}
}
