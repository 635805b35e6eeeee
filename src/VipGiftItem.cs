/*
 * Shows the gift items for one VIP level in a scrolling three-column grid, with a claim button.
 * Start builds the button, its label, a background and a scroll container. The container's
 * onComplete callback then adds the grid and marks the view ready. A setData call made before that
 * point only stores the level and is replayed from addChildSkillList. Once the view is ready,
 * setData destroys the old cells and schedules AddComponent, which reads
 * VipDataCenter.vipInfo.vip_gift, fills the grid and sets the button state. Clicking the button
 * sends "sGetGifts" with the stored level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class VipGiftItem : MonoBehaviour{
	ScrollContainer skillListContainer;
	/// <summary>
	/// isCreated turns true only in addChildSkillList, and isWaiting records a setData call that
	/// arrived before then.
	/// </summary>
	bool isCreated = false;
	bool isWaiting = false;
	/// <summary>
	/// currentVIP is the level on show and the one buyHandler sends; setData sets it even when it
	/// has to defer.
	/// </summary>
	int currentVIP;
	CustomInlayButton getGiftBtn;
	Dictionary<string, object> vipData;
	UIGrid girdList;
	/// <summary>
	/// Holds the cells built by AddComponent so that recycleImage can destroy them before the next
	/// fill.
	/// </summary>
	List<GameObject> tempObjects;
	GameObject tempContent;
	Transform UIScrollBar;
	UISprite giftBg;
	UILabel btnLbl;
	/// <summary>
	/// True when the current level still has a gift to claim; setEnable receives its negation.
	/// </summary>
	bool isButtonEnable = true;
	void Start(){
		createChildren();
	}
	/// <summary>
	/// Only drops two references; no GameObject is destroyed here.
	/// </summary>
	public void Dispose()
	{
		if(getGiftBtn != null)
		{
			getGiftBtn = null;
		}
		if(giftBg != null)
		{
			giftBg = null;
		}

	}
	protected void createChildren()
	{
		this.tempObjects = new List<GameObject>();

		this.vipData = VipConfig.getConfig();
			
		this.getGiftBtn = UICreate.createCustomInlayButton(this.gameObject, "chargebutton", "Button_pressedImage", "Button_pressedImage", "Button_pressedImage", 96, -200, 
		                                                   this.buyHandler,"MyUISettings",true);
		this.getGiftBtn.setSize(124, 60);
		this.getGiftBtn.setDepth(1);
		this.getGiftBtn.gameObject.AddComponent<UIDragPanelContents>();
		// The label sits on the button and is drawn one depth above it, and its starting outline
		// and gradient match the look that setEnable(false) restores.
		this.btnLbl = UICreate.createNormalLabel(this.getGiftBtn.gameObject,LanUtil.getValue(110426), -52, 11, 100, 30, 20);
		this.btnLbl.fontSize = 24;
		this.btnLbl.pivot = UIWidget.Pivot.Center;
		this.btnLbl.transform.localPosition = new Vector2(0,0);
		this.btnLbl.effectStyle = UILabel.Effect.Outline;
		this.btnLbl.effectColor = new Color32(132,45,14,255);
		this.btnLbl.applyGradient = true;	
		this.btnLbl.gradientBottom = new Color32(251,221,56,255);
		this.btnLbl.depth = this.getGiftBtn.depth+1;	
		this.skillListContainer = UICreate.createScrollContainer(this.gameObject);
		this.skillListContainer.setSize(300, 190);
		this.skillListContainer.depth = PopupUtil.getNewDepth();
		this.skillListContainer.transform.localPosition =  new Vector3(0f, -10f , 0f) ;
		this.skillListContainer.name = "skillListContainer";
		// The grid and scrollbar exist only after the container reports completion, so anything
		// that needs them must wait until isCreated is true.
		this.skillListContainer.onComplete = this.addChildSkillList;
		
		
		this.giftBg= UICreate.createUISprite(this.gameObject, "defaultBaseboard9", 90f, -80f, null, null);
		this.giftBg.type = UISprite.Type.Sliced;
		this.giftBg.SetDimensions(375, 370);
		
		this.giftBg.name = "giftBg";
		this.giftBg.depth = 1;
		
	}
	void addChildSkillList(GameObject gameobject)
	{
		// AddComponent sets the same clip region again at the end of each fill.
		this.skillListContainer.content.baseClipRegion = new Vector4(89,-45,300,190);
		this.tempContent = this.skillListContainer.content.gameObject;
		this.skillListContainer.dragPanel.disableDragIfFits = true;
		this.girdList = this.skillListContainer.content.gameObject.AddComponent<UIGrid>();
		this.girdList.cellHeight = 90;
		this.girdList.cellWidth = 100;
		// With three per line and a horizontal arrangement, items fill rows of three 100-by-90
		// cells, so five items give one row of three and one row of two.
		this.girdList.maxPerLine = 3;
		this.girdList.arrangement = UIGrid.Arrangement.Horizontal;
		this.girdList.transform.localPosition =  new Vector3(0f, 0f , 0f) ;
		// setData later reads the UIScrollBar component from this child to reset the bar and hide
		// it.
		this.UIScrollBar = this.skillListContainer.transform.FindChild("scrollbar");
		this.UIScrollBar.localPosition =  new Vector3(218f, 0f , 0f) ;
		this.isCreated = true;
		// Replays a setData call that came in before the container was ready, using the level that
		// call stored.
		if(this.isWaiting)
		{
			this.setData(this.currentVIP);
			this.isWaiting = false;
		}
	}
	void buyHandler(GameObject go)
	{
		// Sends the stored level, not anything read from the clicked object.
		AppFacade.getInstance().SendNotification("sGetGifts", this.currentVIP);
	}
	public void setData(int vipType){
		this.currentVIP = vipType;
		// Before the container is built there is no grid or scrollbar, so the level is kept and
		// the call is finished from addChildSkillList.
		if(!this.isCreated)
		{
			this.isWaiting = true;
			return;
		}
		
        this.recycleImage();
		UIScrollBar scrollBar = this.UIScrollBar.gameObject.GetComponent<UIScrollBar>();
		// For each new level, the scroll position goes back to the start and the bar is hidden.
		scrollBar.value = 0;
		this.UIScrollBar.gameObject.SetActive(false);
	}
	void recycleImage()
	{
		for(int i = tempObjects.Count - 1; i >= 0; i--)
		{
			UnityEngine.Object.Destroy(tempObjects[i]);
		}
		this.tempObjects.Clear();
		// The new cells are built later by the frame timer, after the old ones have been
		// destroyed.
		FrameTimerManager.getInstance("default").add(5, 1, AddComponent);
	}
	void AddComponent()
	{
		// Precondition: VipDataCenter.vipInfo must already be filled, as VipProxy.rVipInfo does.
		List<Proto.ProtoVipGift> data = VipDataCenter.vipInfo.vip_gift;
        foreach (Proto.ProtoVipGift vo in data)
        {
            // Only the first entry with a matching vip_type is used, because the break below ends
            // the search. If no entry matches, the grid stays empty and the button is left as it
            // was.
            if (vo.vip_type == currentVIP)
            {
                foreach(Proto.ProtoItem pi in vo.item_list)
                {
                    GameObject tempObj = UICreate.createGameObject(this.girdList.gameObject, 0, 0, 0);
                    ToolImage toolImage = tempObj.AddComponent<ToolImage>();
                    UIDragPanelContents dragPanelContents = tempObj.AddComponent<UIDragPanelContents>();
                    // Each item's amount and bind flag are written onto the ToolVO returned for
                    // its id before the cell shows it.
                    ToolVO toolImageData = MoreUtil.getVoById(pi.id.ToString());
                    toolImageData.counts = pi.amount;
                    toolImageData.bind = pi.bind;
                    toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                    // Linking each cell to the container's draggable panel lets a drag that starts
                    // on an item scroll the list.
                    dragPanelContents.draggablePanel = this.skillListContainer.GetComponent<UIDraggablePanel>();
                    tempObj.name = "items";
                    toolImage.setPackImageDepth(5);
                    toolImage.setLocation(0,0, -1.5f);
                    toolImage.Value = toolImageData;
					toolImage.cellType = CellType.Cell_Prop;
                    this.tempObjects.Add(tempObj);
                }

                // When isHasGift is 0, the label text changes and setEnable(true) greys the button
                // and turns off its collider. Any other value enables it.
                if (vo.isHasGift == 0)
                {
                    this.isButtonEnable = false;
					this.btnLbl.text = LanUtil.getValue(110427);
                    this.setEnable(!this.isButtonEnable);
                }
                else
                {
                    this.isButtonEnable = true;
					this.btnLbl.text = LanUtil.getValue(110428);
                    this.setEnable(!this.isButtonEnable);
                }


                break;
            }
        }
		// repositionNow makes the grid lay out the new cells on its next update.
		this.girdList.repositionNow = true;
		skillListContainer.content.baseClipRegion = new Vector4(89,-45,300,190);
	}

	void setEnable(bool unable)
	{
		// The parameter means "disabled". True tints the sprite, makes the label plain white with
		// a black outline and turns off the collider, so clicks are ignored. False restores the
		// look set in createChildren and turns clicks back on.
		if(getGiftBtn.GetComponent<UISprite>() == null)
		{
			Invoke("setEnable",0.1f);
		}else{
			if(unable)
			{
				getGiftBtn.GetComponent<UISprite>().color = new Color(0,1,1);
				this.btnLbl.color = Color.white;
				this.btnLbl.effectColor = new Color32(0,0,0,255);
				this.btnLbl.applyGradient = false;	
				this.getGiftBtn.GetComponent<BoxCollider>().enabled = false;
			}else{
				getGiftBtn.GetComponent<UISprite>().color = Color.white;
				this.btnLbl.effectColor = new Color32(132,45,14,255);
				this.btnLbl.applyGradient = true;	
				this.btnLbl.gradientBottom = new Color32(251,221,56,255);
				this.getGiftBtn.GetComponent<BoxCollider>().enabled = true;
			}
		}

	}
	/// <summary>
	/// Sets the claimed state, using the same text key as AddComponent's branch for isHasGift 0,
	/// and disables the button.
	/// </summary>
	public void flyGift()
	{
		this.isButtonEnable = false;
		this.getGiftBtn.setText(LanUtil.getValue(110427),true);
		this.setEnable(!this.isButtonEnable);
	}
	/// <summary>
	/// Sets the claimable state, matching AddComponent's branch for a non-zero isHasGift.
	/// </summary>
	public void flyGift2()
	{
		this.isButtonEnable = true;
		this.getGiftBtn.setText(LanUtil.getValue(110428),true);
		this.setEnable(!this.isButtonEnable);
	}
}
