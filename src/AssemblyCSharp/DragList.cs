/*
 * Builds and drives a clipped, draggable NGUI list: the constructor creates a container under the
 * given parent, a clip panel holding a TileList grid, a scroll bar and a hidden refresh label.
 * Callers then call setCell, setLocation and setListData in that order; each step relies on values
 * set by the one before it. In paged mode, drag-finish events pick the next page, and frame timers
 * spring the content one cell width per page, then update the page dots and call
 * pageScrollCallBack. In non-paged mode, pulling past either end triggers frame-counted load
 * callbacks. addNewData appends the loaded rows, and further frame timers reset the scroll state
 * and drive per-cell show/hide effects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 自定义ui list框
	/// </summary>
	public class DragList
	{
		/// <summary>
		/// Direction codes passed to the constructor. With Horizontal the drag panel moves only
		/// along y, the grid uses Horizontal arrangement and the bar becomes the vertical scroll
		/// bar; any other value swaps all three.
		/// </summary>
		public static int Horizontal = 1;
		public static int Vertical = 2;

		/// <summary>
		/// Divisor applied to the remaining distance when jumpToPage computes per-step gaps.
		/// </summary>
		private const int SCROLL_PAGE_SPEED = 3;

		private bool _isHorizontalPage = false;

		/** ui list框 **/
		private GameObject dragList;

		private GameObject content;

		private TileList tileList;

		/** 拖动list **/
		public GameObject myDragScrollList;

		/** ui面板 */
		public UIPanel uiPanel;

		/**可拖动面板 **/
		public UIDraggablePanel uiDPanel;

		/** UI滚动条 **/
		private UIScrollBar bar;

		/** 滚动条对象 **/
		private GameObject scollBar;
		/** 拖动方向 **/
		public static int scrollingDirection;
		/// <summary>
		/// The static scrollingDirection is overwritten by every constructor, so setLocation reads
		/// this per-instance copy instead.
		/// </summary>
		private int instanceScrollingDirection;

		public Vector4 clipRange;

		private UIGrid uiGrid;

		private int itemCounts;
		private int perPageCount;

		private int _totalPages;

		/// <summary>
		/// 1-based page index; paging code keeps it between 1 and _totalPages.
		/// </summary>
		private int _currentPageNow = 1;

		public int cellHeight;

		public int cellWidth;

		public bool IsCheck = true;

		private int px;

		private int py;
		private int pz;

		private int _barZ = 0;

		public UIEventListener.VoidDelegate onComplete;

		public PageScrollCallBack pageScrollCallBack;

		public delegate void PageScrollCallBack (int pageNow, bool isDiff = true);

		private UIDraggablePanel.OnDragStart onDragStart;

		public bool isNeedToLoadNextData;

		public bool isNeedToLoadLastData;

		/// <summary>
		/// Content length minus view height plus py, recomputed by check and addNewData; e.g. 10
		/// cells × 90 − 400 + 0 = 500.
		/// </summary>
		private int autoRefreshHeight;
		private UILabel autoRefreshLabel;
		private float autoRefreshX;
		private float autoRefreshY;

		public VoidCallback autoRefreshNextPageCallBack;
		public VoidCallback autoRefreshLastPageCallBack;

		/// <summary>
		/// Frame counter shared by the four auto-load timers; each phase resets it to 0 before
		/// scheduling the next timer.
		/// </summary>
		private int currentAutoIndex;

		/// <summary>
		/// Blocks a second next-page load while one is pending; addNewData and the next-page
		/// timeout clear it.
		/// </summary>
		private bool isAutoUpdating = false;

		private float autoHeight = 70f;

		/// <summary>
		/// How far past the top (y below −40) the list must be pulled before the previous-page load
		/// fires.
		/// </summary>
		private float autoTopHeight = 40;

		public float barValue = 0f;

		private UIPanel scollBarUIPanel;

		private SpringPanel springPanel;

		private DragListScale dragListScale;
		/// <summary>
		/// Content position after the last completed page jump. It stays zero in non-paged mode,
		/// which onDragFinished treats as "at the top".
		/// </summary>
		private Vector3 lastPagePos = Vector3.zero;
		private UIDraggablePanel.DragEffect dragEffect = UIDraggablePanel.DragEffect.MomentumAndSpring;

		private GameObject dotContent;
		private List<Button> pageDotArr;
		private Vector3 pageDotPos = Vector3.zero;
		private bool isShowPageDot = false;


		public bool isNeedRePostion = false;

		private Vector3 endPos = Vector3.zero;
		float targetX;
		int index = 0;
		float clipRangeGap = 0f;
		float scrollListGap = 0f;

		bool isCallBack = false;

		private int refreshCount = 0;

		private int pageDotDis = 30;

		private int headIndent, endIndent;
		
		/// <summary>
		/// Parent names for which the open-window check in the show/hide effects is ignored, so
		/// effects stay active.
		/// </summary>
		private List<string> SAList = new List<string>(){"UIGrid","oneLinePanel","manyLinePanel","content"};
		
		/// <summary>
		/// Hierarchy built: parent → content (given name) → "content" → myDragScrollList (UIPanel +
		/// UIDraggablePanel) → "UIGrid" tile list; the scroll bar is a sibling under content, and
		/// the refresh label hangs directly on parent.
		/// </summary>
		public DragList (GameObject parent, Vector4 _clipRange, int _scrollingDirection, string name = "dragList")
		{
			scrollingDirection = _scrollingDirection;
			instanceScrollingDirection = _scrollingDirection;
			clipRange = _clipRange;

			if (null == content) {
				content = new GameObject ();
				content.transform.parent = parent.transform;
				content.name = name;
				content.transform.localPosition = new Vector3 (1f, 1f, 0f);
				content.transform.localScale = Vector3.one;
			}

			if (null == dragList) {
				dragList = new GameObject ();
				dragList.transform.parent = content.transform;
				dragList.name = "content";
				dragList.transform.localPosition = new Vector3 (0f, 0f, 0f);
				dragList.transform.localScale = Vector3.one;
			}

			if (null == autoRefreshLabel) {
				autoRefreshLabel = UICreate.createLabel (parent,"",0,0,100,30,20);
				autoRefreshLabel.depth = NGUITools.CalculateNextDepth(parent);
				autoRefreshLabel.name="autoRefreshLabel";
				autoRefreshLabel.transform.localPosition=new Vector3(50f,-2f,-2f);
				autoRefreshLabel.text = LanUtil.getValue (32);
				autoRefreshLabel.gameObject.SetActive(false);
			}

			if (null == myDragScrollList) {
				myDragScrollList = new GameObject ();
				myDragScrollList.transform.parent = dragList.transform;
				myDragScrollList.name = "myDragScrollList";
				myDragScrollList.transform.localPosition = new Vector3 (0f, 0f, 0f);
				myDragScrollList.transform.localScale = Vector3.one;
			}

			// Soft clipping to clipRange; clipOffset starts at zero and is reset to zero wherever
			// baseClipRegion is reassigned.
			if (null == uiPanel) {
				uiPanel = myDragScrollList.AddComponent<UIPanel> ();
				uiPanel.baseClipRegion = clipRange;
				uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
				uiPanel.clipSoftness = new Vector2 (2f, 2f);
				uiPanel.clipOffset = Vector2.zero;
				uiPanel.anchorOffset = false;
				uiPanel.widgetsAreStatic = false;
				uiPanel.onClipMove = onClipMove;
			}

			// Wheel factor sign depends on direction: +2 for Horizontal, −2 otherwise.
			if (null == uiDPanel) {
				uiDPanel = myDragScrollList.AddComponent<UIDraggablePanel> ();
				uiDPanel.scrollWheelFactor = scrollingDirection == DragList.Horizontal ? 2 : -2;
				uiDPanel.dragEffect = dragEffect;
				uiDPanel.onDragFinished = onDragFinishedNoPage;

				// The scale vector zeroes one axis so dragging moves content only along the other
				// (Horizontal → y only).
				uiDPanel.RestrictWithinBounds (false);
				if (null != onDragStart)
					uiDPanel.onDragStart = onDragStart;
				if (scrollingDirection == DragList.Horizontal) {
		
					uiDPanel.scale = new Vector3 (0f, 1f, 0f);
				} else {
			
					uiDPanel.scale = new Vector3 (1f, 0f, 0f);
				}

				// Both load flags are still false here, so the panel starts with disableDragIfFits
				// on; setListData reapplies the rule after callers set the flags.
				updateDisableDragIfFits ();
			}

			if (null == tileList) {
				tileList = UICreate.createTileList (myDragScrollList, 0, 0);
				tileList.name = "UIGrid";
				tileList.onComplete = onComplete;
				tileList.gameObject.transform.localPosition = new Vector3 (-2f, -2f, 0f);
				if (scrollingDirection == DragList.Horizontal) {
					tileList.arrangement = UIGrid.Arrangement.Horizontal;
				} else {
					tileList.arrangement = UIGrid.Arrangement.Vertical;
				}
				
				// Alphabetic sorting orders cells by GameObject name.
				tileList.sorting = UIGrid.Sorting.Alphabetic;
			}

			// The scroll bar gets its own UIPanel so that the depth setter can draw it one level
			// above the list.
			scollBar = new GameObject ("scrollbar");
			scollBar.layer = parent.layer;
			scollBar.transform.parent = content.transform;
			scollBar.transform.localScale = Vector3.one;
			scollBar.transform.localPosition = new Vector3 (0f, 0f, 0f);
			scollBar.gameObject.SetActive (false);
			scollBarUIPanel = scollBar.AddComponent<UIPanel> ();
			bar = scollBar.AddComponent<UIScrollBar> ();
			bar.backgroundWidget = NGUITools.AddWidget<UISlicedSprite> (bar.gameObject);
			bar.backgroundWidget.name = "Background";
			(bar.backgroundWidget as UISprite).atlas = MyUISettings.atlas;
			(bar.backgroundWidget as UISprite).spriteName = "ScrollBar_verticalBGImage";
			bar.backgroundWidget.transform.localScale = new Vector3 (4f, 10f, 1f);
			var barColliderBG = bar.backgroundWidget.gameObject.AddComponent<BoxCollider> ();
			barColliderBG.center = new Vector3 (0f, -0.5f, 1f);
			
			bar.foregroundWidget = NGUITools.AddWidget<UISlicedSprite> (bar.gameObject);
			bar.foregroundWidget.name = "Foreground";
			(bar.foregroundWidget as UISprite).atlas = MyUISettings.atlas;
			(bar.foregroundWidget as UISprite).spriteName = "ScrollBar_thumbVertical_defaultImage";
			bar.foregroundWidget.transform.localScale = new Vector3 (6f, 10f, 1f);
			var barColliderFG = bar.foregroundWidget.gameObject.AddComponent<BoxCollider> ();
			barColliderFG.center = new Vector3 (0f, -0.5f, 0f);
			// The bar is bound to the axis the content actually moves on, so the non-Horizontal
			// list, which drags along x, gets the horizontal bar.
			if (scrollingDirection != DragList.Horizontal) {
				uiDPanel.horizontalScrollBar = bar;
				bar.fillDirection = UIProgressBar.FillDirection.LeftToRight;
			} else {
				uiDPanel.verticalScrollBar = bar;
				bar.fillDirection = UIProgressBar.FillDirection.TopToBottom;

			}

			bar.ForceUpdate ();
		}
		
		/// <summary>
		/// Either pull-to-load flag keeps dragging enabled even when content fits, so the pull
		/// gesture can still start; otherwise short lists cannot be dragged. This overwrites any
		/// value set by SetDragIfFit.
		/// </summary>
		private void updateDisableDragIfFits() {
			if (null == uiDPanel) return;
			if (isNeedToLoadLastData || isNeedToLoadNextData) {
				uiDPanel.disableDragIfFits = false;
			}else{
				uiDPanel.disableDragIfFits=true;
			}
		}

		public void dragable (bool dragEnable = true)
		{
			myDragScrollList.GetComponent<UIDraggablePanel> ().enabled = dragEnable;
		}

		/// <summary>
		/// 重设SP的参数
		/// </summary>
		private void resetSpringPanelTarget ()
		{
			// Springs the content back to (1,1,0), the same rest position check uses, only if a
			// SpringPanel already exists on the list.
			if (null == myDragScrollList)
				return;

			springPanel = myDragScrollList.GetComponent<SpringPanel> ();
			if (null != springPanel) {
				springPanel.target = new Vector3 (1f, 1f, 0f);
				springPanel.enabled = true;
				springPanel.onFinished = ResetDragPanel;
			}
		}

		/// <summary>
		/// Re-enables bounds restriction after the spring that onDragFinished started with
		/// restriction off.
		/// </summary>
		private void ResetDragPanel ()
		{
			uiDPanel.restrictWithinPanel = true;
		}

		private void onClipMove (UIPanel panel)
		{
		}
		
		/// <summary>
		/// Write-only; the scroll bar panel always gets value + 1 so it draws over the list cells.
		/// </summary>
		public int depth {
			set{
				if (uiPanel != null) {
					uiPanel.depth = value;
				}
				
				if (scollBarUIPanel != null) {
					scollBarUIPanel.depth = value + 1;
				}
			}
		}
		
		public void setAutoRefreshPos (int px, int py)
		{
			autoRefreshX = px;
			autoRefreshY = py;
		}

		/// <summary>
		/// Replaces the visible area, repositions the grid, then restarts the two-frame check timer
		/// so the scroll position resets to the top of the new clip.
		/// </summary>
		public void updateClipRange(Vector4 _clipRange){
			clipRange = _clipRange;
			uiPanel.baseClipRegion = clipRange;
			uiPanel.clipOffset = Vector2.zero;
			refresh();
			refreshCount = 0;
			FrameTimerManager.getInstance().add(1, 0, check);
		}

		/// <summary>
		/// Runs when a drag ends and always finishes in onDragFinished. Before that, if
		/// pull-to-load is enabled and the drag reached an end, it shows the prompt and starts the
		/// frame-counted load timer.
		/// </summary>
		private void onDragFinishedNoPage ()
		{
			float barValue ;
			if (isNeedToLoadNextData) {
				barValue = bar.value;
				if(barValue == 1 && !isAutoUpdating){
					// Next page needs the bar at exactly 1, y beyond content height minus view
					// height, and a total upward drag over 80; e.g. 20 cells × 90 / 2 per line =
					// 900 − 400 = 500, so y must exceed 500 (integer division).
					if (myDragScrollList.gameObject.transform.localPosition.y > tileList.cellList.Count * cellHeight / tileList.maxPerLine - clipRange.w && UICamera.currentTouch.totalDelta.y > 80f) {
						if (null != autoRefreshNextPageCallBack) {
							isAutoUpdating = true;
							autoRefreshLabel.transform.localPosition = new Vector3(autoRefreshX,autoRefreshY,-2f);
							autoRefreshLabel.gameObject.SetActive(false);
							OperateAlert.getInstance().show(LanUtil.getValue(110029));
							autoRefreshLabel.depth = uiPanel.depth + 1;
							currentAutoIndex = 0;
							// The load callback is delayed by 50 frames (see
							// onAutoNextPageCallBack). A second timer then hides the label and
							// lifts the guard after 250 more frames.
							FrameTimerManager.getInstance().add(1,0, onAutoNextPageCallBack);
						}
					}
				}
			}
			// Previous-page pull: bar at 0 and the list dragged down past autoTopHeight.
			if (isNeedToLoadLastData) {
				barValue = bar.value;
				if(barValue == 0 && !isAutoUpdating){
					if (myDragScrollList.gameObject.transform.localPosition.y < -autoTopHeight) {
						if (null != autoRefreshLastPageCallBack) {
							isAutoUpdating = false;
							autoRefreshLabel.transform.localPosition = new Vector3(autoRefreshX,autoRefreshY,-2f);
							autoRefreshLabel.gameObject.SetActive(false);
							OperateAlert.getInstance().show(LanUtil.getValue(32));
							autoRefreshLabel.depth = uiPanel.depth + 1;
							currentAutoIndex = 0;
							FrameTimerManager.getInstance().add(1,0, onAutoLastPageCallBack);
						}
					}
				}
			}
			onDragFinished ();
		}
		/// <summary>
		/// Counts frames; on the 51st call it stops itself, runs the previous-page callback and
		/// starts a 250-frame timeout that hides the label.
		/// </summary>
		private void onAutoLastPageCallBack(){
			currentAutoIndex++;
			if (currentAutoIndex > 50) {
				FrameTimerManager.getInstance().remove(onAutoLastPageCallBack);
				autoRefreshLastPageCallBack();
				currentAutoIndex = 0;
				FrameTimerManager.getInstance().add(1,0, onAutoLastPageCallBackTimeOut);
			}
		}
		
		
		/// <summary>
		/// Hides the refresh label 251 frames after the previous-page load ran.
		/// </summary>
		private void onAutoLastPageCallBackTimeOut(){
			currentAutoIndex++;
			if (currentAutoIndex > 250) {
				FrameTimerManager.getInstance().remove(onAutoLastPageCallBackTimeOut);
				if(autoRefreshLabel != null)autoRefreshLabel.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Counts frames; on the 51st call it stops itself, invokes the next-page loader and starts
		/// the timeout that later clears isAutoUpdating.
		/// </summary>
		private void onAutoNextPageCallBack ()
		{
			currentAutoIndex++;
			if (currentAutoIndex > 50) {
				FrameTimerManager.getInstance().remove(onAutoNextPageCallBack);
				autoRefreshNextPageCallBack ();
				currentAutoIndex = 0;
				FrameTimerManager.getInstance().add(1,0, onAutoNextPageCallBackTimeOut);
			}
		}
		/// <summary>
		/// On its 251st frame it stops, allows new pulls again and hides the label, even if
		/// addNewData has not been called.
		/// </summary>
		private void onAutoNextPageCallBackTimeOut(){
			currentAutoIndex++;
			if (currentAutoIndex > 250) {
				FrameTimerManager.getInstance().remove(onAutoNextPageCallBackTimeOut);
				isAutoUpdating = false;
				if(autoRefreshLabel != null){
					autoRefreshLabel.gameObject.SetActive(false);
				}
			}
		}
		
		/// <summary>
		/// In paged mode it turns the drag direction into a page change and calls jumpToPage. In
		/// list mode it only handles a pull below the top.
		/// </summary>
		private void onDragFinished ()
		{
			if (isHorizontalPage) { 
				// A drag under 10 units snaps back to the current page and reports it with isDiff
				// false, without changing the page.
				if (DataUtils.absFloat (myDragScrollList.transform.localPosition.x - lastPagePos.x) < 10.0f) {
					myDragScrollList.transform.localPosition = lastPagePos;
					uiPanel.baseClipRegion = new Vector4 (clipRange.x + targetX, clipRange.y, clipRange.z, clipRange.w);
					uiPanel.clipOffset = Vector2.zero;
					if(pageScrollCallBack != null) pageScrollCallBack(_currentPageNow,false);
					return;
				}        
				
				// Content moved left means next page; at the last page, or at page 1 for a right
				// drag, it only reports the unchanged page and returns.
				if (myDragScrollList.transform.localPosition.x < lastPagePos.x) {
					if (_currentPageNow >= _totalPages) {
						if(pageScrollCallBack != null) pageScrollCallBack(_currentPageNow,false);
						
						return;
					}
					
					_currentPageNow ++;
				} else if (myDragScrollList.transform.localPosition.x > lastPagePos.x) {
					if (_currentPageNow == 1) {
						if(pageScrollCallBack != null) pageScrollCallBack(_currentPageNow,false);
						return;
					}
					
					_currentPageNow --;
				}
				
				// Clamps after incrementing so the index never exceeds _totalPages.
				if (_currentPageNow >= _totalPages) {
					_currentPageNow = _totalPages;
				}
				
				jumpToPage (_currentPageNow);
			}else {
				// List mode: if dragging was allowed, the list was at the top, and it was pulled
				// down, restriction is lifted and the spring returns it to rest; ResetDragPanel
				// restores restriction when the spring finishes.
				if (!uiDPanel.disableDragIfFits && lastPagePos.y <= 1.0f
				    && myDragScrollList.transform.localPosition.y < lastPagePos.y
				    ) {
					uiDPanel.restrictWithinPanel = false;
					resetSpringPanelTarget ();
				}
			}
		}


		/// <summary>
		/// Schedules onMove every frame after cancelling any jump in progress, so repeated calls
		/// restart rather than stack. isCB decides whether pageScrollCallBack fires when the jump
		/// ends.
		/// </summary>
		public void jumpToPage (int pageIndex,bool isCB=true)
		{
			_currentPageNow = pageIndex;
			endPos=Vector3.zero;
			isCallBack = isCB;

			FrameTimerManager.getInstance().remove(onMove);


			index = 0;

			// Pages are one cellWidth apart: page 3 with cellWidth 400 gives targetX 800 and end
			// position (−800,0,0).
			targetX = (pageIndex - 1) * cellWidth;
			endPos = new Vector3(-targetX,0,0);
			scrollListGap = (-targetX - myDragScrollList.transform.localPosition.x) / SCROLL_PAGE_SPEED;
			clipRangeGap = (targetX - uiPanel.baseClipRegion.x) / SCROLL_PAGE_SPEED;

			FrameTimerManager.getInstance().add(1,0, onMove);
		}

		/// <summary>
		/// Restarts a spring toward endPos with strength 15 on each frame. On the third frame it
		/// stops the timer, records lastPagePos, fires the page callback if requested and
		/// highlights the matching dot.
		/// </summary>
		private void onMove(){
			index++;
			if (index >= 3) {
				FrameTimerManager.getInstance().remove(onMove);

				if(null!= uiDPanel)
				SpringPanel.Begin (uiDPanel.gameObject, new Vector3 (endPos.x, endPos.y, endPos.z), 15);
				lastPagePos = endPos;

				if(pageScrollCallBack != null && isCallBack){
					pageScrollCallBack(_currentPageNow);
				}


				updatePageDot();

			}else if(null!= uiDPanel){
				SpringPanel.Begin (uiDPanel.gameObject, new Vector3 (endPos.x, endPos.y, endPos.z), 15);
			}
		}
		
		public TileList getTileList {
			get {
				return tileList;
			}
		}
		

		/// <summary>
		/// 重新设置滚动条的位置
		/// </summary>
		/// <param name="v">滚动条的值</param>
		public void setBarValue (float v)
		{
			// No-op once dispose has cleared bar.
			if (bar != null) {
				bar.value = v;
			}

		}
		
		/// <param name="_cellHeight">格子高度</param>
		/// <param name="_cellWidth">格子宽度</param>
		/// <param name="_maxPerLine">一行个数</param>
		/// <param name="_perRowCounts">列个数(水平模式时无意义)</param>
		public void setCell<T> (int _cellHeight = 90, int _cellWidth = 400, int _maxPerLine = 1, int _perRowCounts = 1, float _bgColliderCenterX = 150f, int _bgColliderCenterY = 0)
		{
			// Items per page are rows × items per line, e.g. 3 × 2 = 6. This must be nonzero
			// before paged data is set, since setListData divides by it. isHorizontalPage must be
			// set before this call because its value is copied into the tile list here.
			perPageCount = _perRowCounts * _maxPerLine;

			this.cellHeight = _cellHeight;
			this.cellWidth = _cellWidth;
			tileList.maxPerLine = _maxPerLine;
			tileList.perRowCounts = _perRowCounts;
			tileList.cellHeight = _cellHeight;
			tileList.cellWidth = _cellWidth;
			tileList.isHorizontalPage=isHorizontalPage;
			tileList.setCell<T> ();
			tileList.bgColliderCenter = new Vector2 (_bgColliderCenterX, _bgColliderCenterY);
		}
		
		/// <summary>
		/// 传入的坐标只作为参考,有可能会再位移回来
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		public void setLocation (int x, int y, int z = 0)
		{
			// The stored x, y, z are reapplied by every check run, so this position persists
			// across later resets.
			px = x;
			py = y;
			pz = z;
			dragList.gameObject.transform.localPosition = new Vector3 (x, y, z);

			// Horizontal: the bar sits 55 left of the right edge of one row and 55 above the list,
			// with length clipRange.w − 7. Otherwise it sits 55 left of x and clipRange.w below y,
			// with length clipRange.z − 7.
			float scall_w, scall_h;
			if (instanceScrollingDirection == DragList.Horizontal) {
				
				scall_w = tileList.cellWidth * tileList.maxPerLine + myDragScrollList.transform.localPosition.x - 55;
				scall_h = myDragScrollList.transform.localPosition.y + 55;
				
				scollBar.transform.localPosition = new Vector3 (scall_w , scall_h, _barZ);
				
				bar.backgroundWidget.transform.localScale = new Vector3(1f, 1f,1f);
				
				bar.foregroundWidget.transform.localScale = new Vector3(1f, 1f, 1f);
				
				bar.backgroundWidget.SetDimensions (4, (int)clipRange.w - 7);
				bar.foregroundWidget.SetDimensions (6, (int)clipRange.w - 7);
				
			}else{

				scall_w = px -55;
				scall_h = py - this.clipRange.w;
				scollBar.transform.localPosition = new Vector3 (scall_w , scall_h, _barZ);
				
				bar.backgroundWidget.transform.localScale = new Vector3(1f, 1f,1f);
				
				bar.foregroundWidget.transform.localScale = new Vector3(1f, 1f, 1f);
				
				bar.backgroundWidget.SetDimensions (4f, (int)clipRange.z - 7, 1f);
				bar.foregroundWidget.SetDimensions (6f, (int)clipRange.z - 7, 1f);
			}
		}

		/// <summary>
		/// The reset timer is only scheduled when the grid was empty or list is null. A null or
		/// empty list returns early after clearing the grid, which leaves page counts and dots
		/// unchanged.
		/// </summary>
		public void setListData (List<object> list)
		{
			updateDisableDragIfFits ();
			refresh ();
			refreshCount = 0;
			if (tileList.cellList.Count <= 0 || list == null)
				FrameTimerManager.getInstance().add(1, 0, check);
	
			tileList.setListData (list);
			if (list == null || list.Count == 0)
				return;

			tileList.onComplete = onComplete;
			tileList.isNeedRePostion = isNeedRePostion;
			if (isHorizontalPage) {
				_currentPageNow = 1;
				itemCounts = list.Count;
				// Ceiling division: 7 items at 3 per page leaves remainder 1, so 7 / 3 + 1 = 3
				// pages; 6 items give exactly 2.
				_totalPages = itemCounts % perPageCount;
				if (_totalPages > 0) {
					_totalPages = itemCounts / perPageCount + 1;    
				} else {
					_totalPages = itemCounts / perPageCount;  
				}
				// Paged mode turns off momentum, wheel scrolling and spring effects so that only
				// jumpToPage moves the content; it then starts at page 1.
				uiDPanel.dragEffect = UIDraggablePanel.DragEffect.None;
				uiDPanel.scrollWheelFactor = 0;
				uiDPanel.momentumAmount = 0f;
			
				jumpToPage (_currentPageNow);

				if(isShowPageDot){
					initPageDot();
				}
			}

		

			if(null!= uiPanel) uiDPanel.restrictWithinPanel = true;
		}
		
		/// <summary>
		/// Appends rows only when next-page loading is enabled, and always clears isAutoUpdating so
		/// another pull can start.
		/// </summary>
		public void addNewData (List<object> list)
		{
			tileList.isNeedRePostion = isNeedRePostion;
			isAutoUpdating = false;
			if (isNeedToLoadNextData) {
				autoRefreshLabel.gameObject.SetActive (false);
				if (list != null && list.Count > 0) {
					tileList.addNewData (list);
					refresh ();
				}
			}
			autoRefreshHeight = (int)(tileList.cellList.Count * cellHeight - clipRange.w + py);
		}

		/// <summary>
		/// Frame timer that resets the view to the top: spring target, bar value 0, content
		/// position (1,1,0) when IsCheck is set, clip region, and stored list position. It removes
		/// itself after its second run. It returns early if the panel or grid is gone.
		/// </summary>
		private void check ()
		{
			if (uiPanel == null 
			    || dragList == null 
			    || dragList.gameObject == null
			    || tileList == null)
				return; 
			resetSpringPanelTarget ();
			barValue = 0f;
			setBarValue (barValue);
			if (IsCheck)
				myDragScrollList.transform.localPosition = new Vector3 (1f, 1f, 0f);
			uiPanel.baseClipRegion = clipRange;
			uiPanel.clipOffset = Vector2.zero;
			dragList.gameObject.transform.localPosition = new Vector3 (px, py, pz);
			autoRefreshHeight = (int)(tileList.cellList.Count * cellHeight - clipRange.w + py);	
			refreshCount++;
			if (refreshCount >= 2) 
			{
				FrameTimerManager.getInstance().remove(check);				
			}
		}

		public void refresh ()
		{
			tileList.Reposition ();
		}

		public TileList list {
			get {
				return tileList;
			}
		}

		/// <summary>
		/// 滚动条
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		public void setBarLocation (int x, int y, int z = -1)
		{
			scollBar.transform.localPosition = new Vector3 (x, y, z);
		}

		/// <summary>
		/// 设置内容未超出显示区域时是否禁止拖动
		/// </summary>
		/// <param name="drag">If set to <c>true</c> dragging is disabled when the content fits.</param>
		public void SetDragIfFit(bool drag){
			// Overridden by updateDisableDragIfFits the next time setListData runs.
			uiDPanel.disableDragIfFits = drag;
		}
		
		/// <summary>
		/// The z value is also kept for setLocation, which places the bar again when the list
		/// moves.
		/// </summary>
		public void setBarLocationZ (int z)
		{
			_barZ = z;
			scollBar.transform.localPosition = new Vector3 (scollBar.transform.localPosition.x, scollBar.transform.localPosition.y, z);
		}
		
		/// <summary>
		/// Stored as well as applied, for the draggable panel.
		/// </summary>
		public void addDragStartFunc (UIDraggablePanel.OnDragStart func)
		{
			onDragStart = func;
			if (uiDPanel != null) {
				uiDPanel.onDragStart = func;
			}
		}

		public void setBarVisible (bool isVisible)
		{
			scollBar.gameObject.SetActive (isVisible);
		}

		public int currentPageNow {
			get {
				return _currentPageNow;
			}
		}

		public int totalPages {
			get {
				return _totalPages;
			}
		}

		/// <summary>
		/// The setter only stores the chosen drag effect; updateDragEffect pushes it to the panel.
		/// Paged setListData sets the panel's effect to None directly.
		/// </summary>
		public bool isHorizontalPage {
			get {
				return _isHorizontalPage;
			}
			set {
				_isHorizontalPage = value;
				if(isHorizontalPage){
					dragEffect = UIDraggablePanel.DragEffect.None;

				}else{
					dragEffect = UIDraggablePanel.DragEffect.MomentumAndSpring;

				}

			}
		}

		/// <summary>
		/// Only records settings; dots are built by initPageDot during the next paged setListData.
		/// </summary>
		public void showPageDot(Vector3 pos,int dotDis=30){
			isShowPageDot = true;
			pageDotPos = pos;
			pageDotDis=dotDis;
		}

		/// <summary>
		/// Reuses existing dot buttons and creates more only when needed. Dots are named 1..n and
		/// placed pageDotDis apart (30, 60, 90 for three pages at 30); extra buttons from a longer
		/// earlier list are hidden.
		/// </summary>
		private void initPageDot(){
			if(null == dotContent){
				dotContent = new GameObject();
				dotContent.transform.parent=content.transform;
				dotContent.name="dotContent";
				dotContent.transform.localScale=Vector3.one;
			}
			dotContent.transform.localPosition = pageDotPos;

			if(pageDotArr==null) pageDotArr = new List<Button>();

			Button btn;

			for (int i=1;i<=_totalPages;i++) {
				if(i-1 < pageDotArr.Count ){
					btn = pageDotArr[i-1];
				}else{
					btn = UICreate.createButton(dotContent,"button",0,0,125,60);
					pageDotArr.Add(btn);
					btn.styleName="ButtonDot";
					btn.setText("");
					btn.setSize(20,20);
					btn.setDepth(1);
				}
				btn.name=i.ToString();
				btn.setLocation(i*pageDotDis,0,-10);
				btn.gameObject.SetActive(true);
			}

			for(int i=_totalPages;i<pageDotArr.Count;i++){
				pageDotArr[i].gameObject.SetActive(false);
			}

			updatePageDot();
		}

		/// <summary>
		/// Selects the dot at index _currentPageNow − 1 and deselects the rest; no-op before dots
		/// exist.
		/// </summary>
		private void updatePageDot(){
			if(pageDotArr==null)return;
			for (int i=0;i<pageDotArr.Count;i++) {

				if(i == _currentPageNow-1) pageDotArr[i].Selected=true;
				else pageDotArr[i].Selected=false;
			}
		}

		/// <summary>
		/// Also clears isShowPageDot so later paged data does not rebuild dots.
		/// </summary>
		public void disposePageDot(){
			isShowPageDot = false;
			if(null!= dotContent){
				UnityEngine.Object.Destroy(dotContent);
			}
			
			if(null!= pageDotArr){
				for (int i=0;i<pageDotArr.Count;i++) {
					UnityEngine.Object.Destroy(pageDotArr[i]);
				}
				pageDotArr.Clear();
				pageDotArr=null;
			}
		}

		public void updateDragEffect(){
			if(null != uiDPanel){
				uiDPanel.dragEffect = dragEffect;
			}
		}
		
		/// <summary>
		/// Calls clean on each cell before destroying the scroll list, tile list, scroll bar and
		/// inner container. myDragScrollList becomes null, which makes the effect timers remove
		/// themselves.
		/// </summary>
		public void dispose ()
		{
			int len = list.cellList.Count;
			List<ListCell> cellList = list.cellList;
			ListCell cell = null;
			for (int i = 0; i < len; i++) {
				cell = cellList [i];
				if (cell != null) {
					cell.clean ();
				}
			}
			
			if (null != myDragScrollList) {
				UnityEngine.Object.Destroy (myDragScrollList);
				myDragScrollList = null;
			}
			
			if (null != tileList) {
				UnityEngine.Object.Destroy (tileList);
				tileList = null;
			}
			
			if (null != scollBar) {
				UnityEngine.Object.Destroy (scollBar);
				scollBar = null;
			}
			
			if(null != dragList){
				UnityEngine.Object.Destroy (dragList);
				dragList = null;
			}

			disposePageDot();
			
			uiPanel = null;
			uiDPanel = null;
			bar = null;
			scollBar = null;
			uiGrid = null;
		}

		public void SetActive (bool isActive)
		{
			if (null != content) content.SetActive (isActive);
		}
		
		private void OnDestroy(){
			FrameTimerManager.getInstance().remove(onAutoNextPageCallBackTimeOut);
			FrameTimerManager.getInstance().remove(onAutoLastPageCallBackTimeOut);
			FrameTimerManager.getInstance().remove(onAutoLastPageCallBack);
			FrameTimerManager.getInstance().remove(onAutoNextPageCallBack);
			FrameTimerManager.getInstance().remove(check);
			FrameTimerManager.getInstance().remove(onMove);
		}
		
		/// <summary>
		/// Starts an endless per-frame effect timer. endIndent defaults to headIndent. Level 0
		/// checks the name of content's grandparent against the top window; level 1 checks its
		/// parent.
		/// </summary>
		public void autoShowAndHideEffect(int headIndent, int endIndent = int.MinValue, int level = 0)
		{
			this.headIndent = headIndent;
			this.endIndent = endIndent == int.MinValue ? headIndent : endIndent;
			if(level == 0)FrameTimerManager.getInstance().add(1,int.MaxValue,ShowAndHideEffect);
			else if(level == 1)FrameTimerManager.getInstance().add(1,int.MaxValue,ShowAndHideEffect2);
		}
		
		/// <summary>
		/// Stops itself once dispose has run. If the list's grandparent is not the topmost open
		/// window and not a name in SAList, it hides every effect. Any exception in that check is
		/// ignored and the visibility pass still runs.
		/// </summary>
		private void ShowAndHideEffect()
		{
			if(null == myDragScrollList){
				FrameTimerManager.getInstance().remove(ShowAndHideEffect);
				return ;
			}
			List<ListCell> listCell = getTileList.cellList;
			
			string myDragScrollListParent = "";
			try{
				myDragScrollListParent = content.transform.parent.parent.name;
				string winName = (PopupUtil.openWinNameList[PopupUtil.openWinNameList.Count - 1] as GameObject).name;
				if(winName != myDragScrollListParent && SAList.Contains(myDragScrollListParent) == false){
					for(int i = 0;i < listCell.Count;i++){
						(listCell[i] as DragListCell).showEffect(false);
					}
					return ;
				}
			}catch{
			}
			
			bool isVertical = getTileList.arrangement == UIGrid.Arrangement.Vertical;
			int lineCell = isVertical ? (int)this.clipRange.z : (int)this.clipRange.w;
			int cell = isVertical ? cellWidth : cellHeight;
			
			Vector3 pos = myDragScrollList.transform.localPosition;
			int allSize = (int)(isVertical ? -1f * pos.x : pos.y);
			
			// Visible cell range from scroll offset; e.g. cellHeight 90, view 360, y 180, indents
			// 0 → topIndex 2, endIndex (180 + 360) / 90 = 6, so cells 2–6 show.
			int topIndex = (allSize + headIndent) / cell;
			int endIndex = (allSize + lineCell - endIndent) / cell;
			for(int i = 0;i < listCell.Count;i++){
				(listCell[i] as DragListCell).showEffect(i >= topIndex && i <= endIndex);
			}
		}
		
		/// <summary>
		/// Same as ShowAndHideEffect, but it compares the name of content's direct parent with the
		/// top window.
		/// </summary>
		private void ShowAndHideEffect2()
		{
			if(null == myDragScrollList){
				FrameTimerManager.getInstance().remove(ShowAndHideEffect2);
				return ;
			}
			List<ListCell> listCell = getTileList.cellList;
			
			string myDragScrollListParent = "";
			try{
				myDragScrollListParent = content.transform.parent.name;
				string winName = (PopupUtil.openWinNameList[PopupUtil.openWinNameList.Count - 1] as GameObject).name;
				if(winName != myDragScrollListParent && SAList.Contains(myDragScrollListParent) == false){
					for(int i = 0;i < listCell.Count;i++){
						(listCell[i] as DragListCell).showEffect(false);
					}
					return ;
				}
			}catch{
			}
			
			bool isVertical = getTileList.arrangement == UIGrid.Arrangement.Vertical;
			int lineCell = isVertical ? (int)this.clipRange.z : (int)this.clipRange.w;
			int cell = isVertical ? cellWidth : cellHeight;
			
			Vector3 pos = myDragScrollList.transform.localPosition;
			int allSize = (int)(isVertical ? -1f * pos.x : pos.y);
			
			// Same index range as level 0: the indents shrink the visible span at each end before
			// dividing by the cell size.
			int topIndex = (allSize + headIndent) / cell;
			int endIndex = (allSize + lineCell - endIndent) / cell;
			for(int i = 0;i < listCell.Count;i++){
				(listCell[i] as DragListCell).showEffect(i >= topIndex && i <= endIndex);
			}
		}
	}
}
