/*
 * Builds and drives the fashion screen: a level label and experience bar, a power label, a title
 * sprite, a save button, a rotating avatar and a tab pane with cloth, weapon and title tabs. Start
 * calls createChildren, which creates each widget only if it is missing and picks the first tab
 * from PackUtil. Later calls from outside feed it data: setListData routes a server table to the
 * open tab, updataeFashionLevel refreshes the bar, and showSelectedFashion previews
 * FashionUtil.preViewVo on the avatar. The static _currentShowFashionVo is shared with the list
 * cells, which compare it with their own item and clear it. setListData and dispose also reset it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class FashionPanel:MonoBehaviour
{
	UISprite titleImage;
	UILabel forceLabel;

	Button saveBtn;
	
	UILabel lblLevel;//时装等级
    Button btnLevelProp;//时装等级属性按钮
    int[,] posArr = {
								{90,-400},
								{195,-400},
								{90,-425},
								{195,-425},
								{90,-450},
								{195,-450},
								{90,-475},
								{195,-475}
							};

	UILabel titlePro;
	
	ProgressBar bar;//时装经验条	
	
	public TabbedPane tabbed;
	
	/// <summary>
	/// Static, so every list cell reads and writes the same selection; a cell that matches it
	/// treats its next click as undo.
	/// </summary>
	public static ToolVO _currentShowFashionVo;//当前选中时装
	
	TitleVo _currentShowTitleVo;//当前选中称号
	
	public RotationPlayer avatar = null;
	
	UIPanel containFashion;
	
	FashionProPanel proPanel;
	
	void Start()
	{
		createChildren();
		gameObject.transform.localScale = Vector3.one;
	}
	
	void Awake()
	{
	}

	public void hidden()
	{
	}

	public void show()
	{
	}

	protected void createChildren()//创建界面
	{	
	    btnLevelProp = UICreate.createButton(this.gameObject, LanUtil.getValue(100328) + LanUtil.getValue(110519), 129, -532, 125, 60, 24);
        btnLevelProp.setSize(120, 55);
        btnLevelProp.onClick = (GameObject go) =>
        {
            // Reads FashionUtil.msg when the button is clicked, not when it is built.
            FashionLevelPropWindow.getInstance().showWindow(FashionUtil.msg.fashion_level);
        };

		lblLevel = UICreate.createYellowLabel(gameObject,"",65,-489);
		bar = UICreate.createProgressBar(gameObject);
		bar.name = "bar";
		bar.setLocation(110,-488);
		bar.setSize(270,30);
		bar.setDepth(2);
		bar.styleName = "ProgressBarGreen";
		// The bar is filled here only if level data has already arrived; otherwise it waits for a
		// later updataeFashionLevel call.
		if (FashionUtil.msg != null)
			updataeFashionLevel(FashionUtil.msg);
		if(containFashion == null)
		{
			containFashion = gameObject.AddChild<UIPanel>();
			containFashion.name = "containFashion";
			containFashion.transform.localPosition = new Vector3(0f,0f,0f);
			containFashion.transform.localScale = Vector3.one;
			containFashion.depth = FashionUtil.depth;
		}
		if(forceLabel == null)
		{
			forceLabel = UICreate.createLabel(gameObject,PlayerData.getInstance().data.fighting.ToString(),0,0,100,30,20);
			forceLabel.transform.localPosition = new Vector3(205,-112);
			forceLabel.name = "forceLabel";
			forceLabel.pivot = UIWidget.Pivot.TopLeft;
			forceLabel.effectStyle = UILabel.Effect.None;
			forceLabel.fontSize = 24;
			forceLabel.effectColor = new Color(1,0.5f,0);
			forceLabel.depth = 3;
		}
		if(titleImage == null)
		{
			GameObject go = new GameObject();
			titleImage = go.AddComponent<UISprite>();
			// Takes its layer from containFashion, so the container must be created above this
			// block.
			go.layer = containFashion.gameObject.layer;
			go.transform.parent = gameObject.transform;
			titleImage.atlas = MyUISettings.atlas3;
			titleImage.transform.localPosition = new Vector3(222,-162,0);
			titleImage.gameObject.name = "titleImage";
			titleImage.transform.localScale = Vector3.one;
			titleImage.depth = 1;
			TitleVo value;
			if(PlayerData.getInstance().data.titleList.TryGetValue(ToolUtil.PART_TITLE,out value))
			{
				titleImage.spriteName = value.id.ToString();
				// A 169x47 title sprite is scaled up to 235x65; any other size is set to the
				// sprite's own pixel size.
				if(titleImage.width == 169 && titleImage.height == 47)
					titleImage.SetDimensions(235,65);
				else
					titleImage.MakePixelPerfect();
			}
			else
			{
				titleImage.spriteName = "";
				titleImage.gameObject.SetActive(false);
			}
		}
		if(saveBtn == null)
		{
			// The save button is parented to containFashion, so it uses that panel's depth from
			// FashionUtil.depth.
			saveBtn = UICreate.createButton(containFashion.gameObject,"button",0,0,125,60,24);
		 	saveBtn.setText(LanUtil.getValue(101011));
			saveBtn.name = "saveBtn";
			saveBtn.setSize(125,55);
			saveBtn.setLocation(318,-532,-1);
			saveBtn.onClick = onBtnClick;
		}
		if (avatar == null)
		{
            avatar = new RotationPlayer(gameObject, "", null, null, null);
			avatar.setLocation(230,-460,-250);
			avatar.setColliderCenter(0,110,0);
			avatar.changeBody();
		}

		if(tabbed == null)
		{
			//创建标签容器
			tabbed = UICreate.createTabbedPane(gameObject);
			//是否需要销毁
			tabbed.needDispose = false;
			//每个标签的偏移量
			tabbed.tabOffset = 60;
			//每个标签的间隔
			tabbed.tabGap=10;
			tabbed.setLocation(426,-116);
			// 设置大小
			tabbed.setSize(544,406);
			//追加一个标签
			tabbed.appendTab<ClothPanel>();
			tabbed.appendTab<WeaponPanel>();
			tabbed.appendTab<TitlePanel>();
			// When PackUtil.isPackUse is set, the panel opens on PackUtil.fashionPanelIndex;
			// otherwise it opens on the cloth tab.
			if(PackUtil.isPackUse)
				tabbed.selectedIndex = PackUtil.fashionPanelIndex ;
			else
				tabbed.selectedIndex = 0;
			tabbed.setBgVisible(true);//显示背景
		}
		refreshBodyFashion();
	}
	
	public void setCurrentFashionVo(ToolVO vo,bool clear = false)
	{
		_currentShowFashionVo = vo;
	}
	
	/// <summary>
	/// The flag sets visibility: true shows the property panel and refreshes its text, using title
	/// properties on tab 2 and fashion properties on the other tabs.
	/// </summary>
	public void disableProPanel(bool disable)
	{
		if(proPanel != null)
		{
			proPanel.gameObject.SetActive(disable);
			if(disable)
			{
				if(tabbed.selectedIndex != 2)
				{
					proPanel.setLabel(FashionUtil.fashionPro,LanUtil.getValue(101012));
				}
				else
				{
					proPanel.setLabel(FashionUtil.titleProp,LanUtil.getValue(101009));				
				}
			}
		}
	}
	
	/// <summary>
	/// The first click creates the property panel at z -500; later clicks show it again through
	/// disableProPanel(true).
	/// </summary>
	void onBtnClick(GameObject btn)
	{
		if(proPanel == null)
		{
			GameObject go = new GameObject();
			proPanel = go.AddComponent<FashionProPanel>();
			go.name = "FashionProPanel";
			go.layer = gameObject.layer;
			go.transform.parent = gameObject.transform;
			proPanel.gameObject.transform.localPosition = new Vector3(220,-345,-500);
			if(tabbed.selectedIndex != 2)
			{
				proPanel.setLabel(FashionUtil.fashionPro,LanUtil.getValue(101012));
			}
			else
			{
				proPanel.setLabel(FashionUtil.titleProp,LanUtil.getValue(101009));
			}
		}
		else
		{
			disableProPanel(true);
		}
	}
	
	public void refreshBodyFashion(int btnText = 101011)
	{
	}
	
	public void showSelectedFashion(ToolVO vo)//当前时装
	{
		_currentShowFashionVo = vo;
		Dictionary<int,EquipVO> dic = new Dictionary<int, EquipVO>();
		avatar.previewBody(FashionUtil.preViewVo);
	}
	
	public void setListData(Hashtable table)
	{
		_currentShowFashionVo = null;
		FashionUtil.showLightBg(gameObject,false);
		FashionUtil.showLightTitleBg(gameObject,false);
		int tabIndex = tabbed.selectedIndex;//面板下标
		GameObject panel = tabbed.getPanelByIndex(tabIndex);
		// Each tab accepts only one server type: tab 0 takes 2, tab 1 takes 11 and tab 2 takes 22.
		// A table of any other pairing changes no list.
		int type = (int)table["type"];//服务端对时装处理的一种类型
		switchTab(tabIndex == 2 && type == 22);
		if(tabIndex == 0 && type == 2)
		{
			ClothPanel item = panel.GetComponent<ClothPanel>();
			if(item != null)
			{
				// An empty list leaves the cloth tab's current list in place, and the weapon
				// branch below does the same; the title tab is given the list even when it is
				// empty.
				if ((table["list"] as List<object>).Count == 0)
				{
					return;
				}
				item.setListData(table["list"] as List<object>);
			}
		}
		else if(tabIndex == 1 && type == 11)
		{
			WeaponPanel item = panel.GetComponent<WeaponPanel>();
			if(item != null)
			{
				if ((table["list"] as List<object>).Count == 0)
				{
					return;
				}
				item.setListData(table["list"] as List<object>);
			}
		}
		else if(tabIndex == 2 && type == 22)
		{
			TitlePanel item = panel.GetComponent<TitlePanel>();
			if(item != null)
			{
				item.setListData(table["list"] as List<object>);
			}
		}
	}

	void switchTab(bool isTitle)
	{
		// The title view hides the level widgets and moves the save button to (220,-514); other
		// views restore it to (318,-532).
		lblLevel.gameObject.SetActive(!isTitle);
		btnLevelProp.gameObject.SetActive(!isTitle);
		bar.gameObject.SetActive(!isTitle);
        saveBtn.setText(isTitle ? LanUtil.getValue(101011) : LanUtil.getValue(111407));
        saveBtn.transform.localPosition = isTitle ? new Vector3(220, -514) : new Vector3(318, -532);
	}

	/// <summary>
	/// The id is sent to both the cloth and weapon tabs, and a tab whose panel lacks the expected
	/// component is skipped.
	/// </summary>
	public void rUpdateItem(string id)
	{
		GameObject panel = tabbed.getPanelByIndex(0);
		ClothPanel clothPanel = panel.GetComponent<ClothPanel>();
		if(clothPanel != null)
		{
			clothPanel.updateSingleItem(id);
		}
		panel = tabbed.getPanelByIndex(1);
		WeaponPanel weaponPanel = panel.GetComponent<WeaponPanel>();
		if(weaponPanel != null)
		{
			weaponPanel.updateSingleItem(id);
		}
	}
	
	public void setCurrentTitle(TitleVo vo)
	{
		_currentShowTitleVo = vo;
	}
	
	public void setCurrentTitleImage(TitleVo vo)
	{
		titleImage.spriteName = vo.id.ToString();
		if(titleImage.width == 169 && titleImage.height == 47)
			titleImage.SetDimensions(235,65);
		else
			titleImage.MakePixelPerfect();
		// A title with act equal to 1 keeps its sprite name but is hidden.
		if(vo.act == 1)
		{
			titleImage.gameObject.SetActive(false);
		}
		else
		{
			titleImage.gameObject.SetActive(true);
		}
	}
	
	public void updateTitleProp(string str)
	{
	}
	
	public void UpdateforceLabel(int value)
	{
		if(forceLabel != null)
		    forceLabel.text = value.ToString();
	}
	
	public void dispose()
	{
		// Clears the shared selection, destroys the avatar and disposes the title tab and property
		// panel; other tabs are created with needDispose false.
		_currentShowFashionVo = null;
		if(avatar != null)
			avatar.destroy();
		// The tab is reset to 0, and the TitlePanel lookup is on the title panel at index 2.
		tabbed.selectedIndex = 0;
		GameObject titlePanel = tabbed.getPanelByIndex(2);
		if(titlePanel != null)
		{
			TitlePanel titleView = titlePanel.GetComponent<TitlePanel>();
			if(titleView != null)
				titleView.dispose();
		}
		if(proPanel != null)
		{
			proPanel.dispose();
		}
	}

	/// <summary>
	/// 更新角色时装经验条
	/// </summary>
	/// <param name="msg">Message.</param>
	internal void updataeFashionLevel(Proto81400606 msg)
	{
		if (lblLevel != null) lblLevel.text = "Lv." + msg.fashion_level;

		if (bar != null)
		{
			Dictionary<string,object> config = ConfigManager.getInstance().getMiniJson("fashion");
		    // The bar's maximum is the experience for the next level; at level 3 with 120 exp the
		    // key is "fashion_prop.exp.4" and the text reads "120/<max>".
		    int maxExp = JsonUtil.getInt(config, "fashion_prop.exp." + (msg.fashion_level + 1));
		    bar.setMax(maxExp);
		    bar.setValue(msg.fashion_exp);
			bar.setText(msg.fashion_exp + "/" + maxExp);
		}
	}
}
