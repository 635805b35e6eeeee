/*
 * Shows a popup that compares one ToolVO item against another, built as a child of the generic
 * Window base. setData stores both items and, after a 0.1 second delay, setUI builds exactly one
 * detail child chosen from the first item's type and only then makes the window visible. The
 * detail child receives this window so it can call setBGsize to fit the background to its content.
 * A click on the parent object closes the popup, and destroy tells the menu system that
 * "itemDetail" was closed.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class CompareWindow:Window
	{
		private const int width = 358;
		/// <summary>
		/// Starts at 100 and is replaced by setBGsize, which adds 10 to the height the detail child
		/// reports.
		/// </summary>
		private int height = 100;
		private UIEventListener listener;
		
		private ToolVO _dressData;
		private ToolVO _clickData;
		private CompareItem compareTips;
		private MountEquipCompareItem meCompareTips;
		private InstrumentCompareItem instrumentTips;
		/// <summary>
		/// Assigned in the constructor, so it refers to the most recently constructed
		/// CompareWindow.
		/// </summary>
		public static CompareWindow instance = null;
		
		public CompareWindow ()
		{
			instance = this;
		}
		protected override void OnStart()
		{
			z = -600;		
			gameObject.name = "CompareWindow";
			base.closeBtn.gameObject.SetActive(false);
			initUI();
			// The parent's UIPanel takes a fresh depth from PopupUtil, and the content panel added
			// below sits 3 above getParentDepth().
			getParent().GetComponent<UIPanel>().depth = PopupUtil.getNewDepth();
			content.name = "CompareWindow";
			UIPanel panel = content.AddComponent<UIPanel>();
        	panel.depth = getParentDepth() + 3;
			// The close listener exists only when the window has a parent; a click anywhere on
			// that parent object closes the popup.
			if(this.gameObject.transform.parent != null){
				listener = UIEventListener.Get(this.gameObject.transform.parent.gameObject);
				listener.onClick = onClick;
			}
            
            updateReaderQ(3420);
		}
		
		protected void initUI()
		{

			// Kept hidden until setUI has built the detail child, so the frame is never shown
			// empty.
			gameObject.SetActive(false);
			setSize(width, height);
			setBGStyle("defaultBaseboard0");
			gameObject.name = "CompareWindow";
		}
		
		public void setData(ToolVO dressData,ToolVO clickData)
		{
			// If either item is null, nothing is stored and setUI is never scheduled, so the
			// window stays hidden.
			if(dressData == null || clickData == null)
				return; 
			
			_clickData = clickData;
			_dressData = dressData;
			// Invoke looks up setUI by its string name, so renaming that method silently stops the
			// window from appearing.
			Invoke("setUI",0.1f);
					
		}

		private void setUI()
		{
			createDetail();
			gameObject.SetActive(true);
		}
		
		private void createDetail()
		{
			// Clearing any existing child first means a repeated setData replaces the detail
			// instead of stacking a second one.
			removeDetail();
			// Branches are tried in order: packType 7 first, then an EquipVO whose numeric id
			// divided by 1000000 is not 103 (id "201000020" gives 201 and takes this branch;
			// "103000456" gives 103 and falls through), then InstrumentVO. Anything else gets no
			// child, but the window is still shown. Convert.ToInt32 throws on a non-numeric id.
			if(_dressData.packType == 7){
				GameObject obj = new GameObject();
				meCompareTips = obj.AddComponent<MountEquipCompareItem>();
				obj.transform.parent = transform;
				// A z of -0.1 places the child just in front of the window background.
				obj.transform.localPosition = new Vector3(0,0,-0.1f);
				meCompareTips.name = "CompareItem";
				meCompareTips.transform.localScale = new UnityEngine.Vector3(1,1,1);
				meCompareTips.setDatas(_dressData,this);
			}else if(_dressData is EquipVO && Convert.ToInt32(_dressData.id) / 1000000 != 103){
				GameObject obj = new GameObject();
				compareTips = obj.AddComponent<CompareItem>();
				obj.transform.parent = transform;
				obj.transform.localPosition = new Vector3(0,0,-0.1f);
				compareTips.name = "CompareItem";
				compareTips.transform.localScale = new UnityEngine.Vector3(1,1,1);
				compareTips.setDatas(_dressData,this);
			}else if(_dressData is InstrumentVO){
				GameObject obj = new GameObject();
				instrumentTips = obj.AddComponent<InstrumentCompareItem>();
				obj.transform.parent = transform;
				obj.transform.localPosition = new Vector3(0,0,-0.1f);
				instrumentTips.name = "CompareItem";
				instrumentTips.transform.localScale = new UnityEngine.Vector3(1,1,1);
				instrumentTips.setDatas(_dressData,this);
			}
		}
		
		private void removeDetail()
		{
			if(compareTips != null)
			{
				UnityEngine.Object.Destroy(compareTips.gameObject);
				compareTips = null;
			}
			if(meCompareTips != null)
			{
				UnityEngine.Object.Destroy(meCompareTips.gameObject);
				meCompareTips = null;
			}
			if(instrumentTips != null)
			{
				UnityEngine.Object.Destroy(instrumentTips.gameObject);
				instrumentTips = null;
			}
		}
		
		private void onClick(GameObject go){
			// The handler is cleared first so a second click cannot run it again; the window is
			// destroyed only while isShow is true.
			listener.onClick = null;
			if(isShow)destroy();
		}
		

		public void setBGsize(int _height){
			// For example, a reported height of 250 gives a background of 358 by 260. The window
			// is then moved so its y is h/2 and its z is -10.
			height = _height+10;
			setSize(width,height);
			setLocation(transform.localPosition.x,h/2,-10);
		}
		
		public override void destroy ()
		{
			base.destroy ();
			// Sent after the base teardown, this notification carries a "itemDetail" ModuleParam
			// with ACTION_CLOSE.
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("itemDetail",-1,ModuleParam.ACTION_CLOSE,null));
		}
		
		
	}
