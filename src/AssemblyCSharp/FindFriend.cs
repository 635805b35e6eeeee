/*
 * Builds and drives a two-sided friend-search tab. The left side shows a horizontally dragged list
 * of recommended players with add and refresh buttons. The right side looks a player up by name
 * and shows their name, level, faction and portrait. init must run first, because InitUI creates
 * the widgets that setData, setFindFriendData and the click handlers use, and only then are
 * recommendations requested. Replies arrive through setData and setFindFriendData, button handlers
 * send AppFacade notifications, and FriendUtil.currentFriendPushInfo holds the recommendation the
 * left add button acts on.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace AssemblyCSharp
{
public class FindFriend:MonoBehaviour,ITabbed
{
	private Button addBtn;
	private Button changeBtn ;
	private TextInput nameInput;
	private Button findBtn ;
	private Button findAddBtn;
	private UILabel playerNameLabel;
	private UILabel lvLabel;
	private UISprite headImage;
	private UILabel factionLabel;
	/// <summary>
	/// Player returned by the last successful name search. It stays null until setFindFriendData
	/// receives a FriendVO, and the right-hand add button refuses to act while it is null.
	/// </summary>
	private FriendVO currentFindFriendVo;
	private UnityEngine.GameObject viewUIObject;
	
	 /// <summary>
	 /// Recommendation list on the left; refreshDataAfterAdd casts its items to FriendVO and its
	 /// cells to FriendItem.
	 /// </summary>
	 private DragList dragList;

    private UISprite leftTitleBg;

    private UILabel leftTitle;

    private UISprite rightTitleBg;

    private UILabel rightTitle;

    private UISprite findBg;

    private UISprite findGrid;

        private UILabel tipLabel;

        private UISprite bgSprite;

private UISprite bgSprite2;
	
	/// <summary>
	/// Names the GameObject and resets its scale to one, whatever parent it was attached under.
	/// </summary>
	void Start()
	{
		name = "FindFriend";
		transform.localScale = Vector3.one; 
	}
	
	
	
	
	
    /// <summary>
    /// 初始化
    /// </summary>
     protected void InitUI()
    {
		// Each widget below is created only while its field is null, so repeated init calls reuse
		// existing controls instead of stacking duplicates.
		transform.localPosition = new Vector3(-20,50,0);
        if (tipLabel == null)
        {
            tipLabel = UICreate.CreateTipLabel(gameObject, LanUtil.getValue(100026), 255, -235);
            tipLabel.fontSize = 30;
            tipLabel.depth = 5;
            // Hidden until setData receives an empty recommendation list.
            tipLabel.gameObject.SetActive(false);
        }


        if (leftTitleBg == null)
        {
            leftTitleBg = UICreate.createUISprite(gameObject, "titleBg1", 243, -88);
            leftTitleBg.name = "leftTitleBg";
            leftTitleBg.SetDimensions(329, 30);
            leftTitleBg.depth = 0;
        }

        if (bgSprite == null)
        {
            bgSprite = UICreate.createUISprite(gameObject, "defaultBaseboard9", 246, -267);
            bgSprite.SetDimensions(447, 406);
            bgSprite.depth = 1;
        }

        if (leftTitle == null)
        {
            leftTitle = UICreate.createLabel(gameObject, LanUtil.getValue(100027), 195, -89, 100, 30, 20);
            leftTitle.fontSize = 22;
            leftTitle.name = "leftTitle";
            leftTitle.depth = 2;
        }



        //找人面板
        if (bgSprite2 == null)
        {
            bgSprite2 = UICreate.createUISprite(gameObject, "defaultBaseboard9", 710, -267);
            bgSprite2.SetDimensions(447, 406);
            bgSprite2.depth = 1;

            bgSprite2 = UICreate.createUISprite(gameObject, "defaultBaseboard3", 710, -253);
            bgSprite2.SetDimensions(426, 288);
        }

        if (rightTitleBg == null)
        {
            rightTitleBg = UICreate.createUISprite(gameObject, "titleBg1", 710, -88);
            rightTitleBg.name = "rightTitleBg";
            rightTitleBg.depth = 0;
            rightTitleBg.SetDimensions(329, 30);
        }
        if (rightTitle == null)
        {
            rightTitle = UICreate.createLabel(gameObject, LanUtil.getValue(100003), 660, -89, 100, 30, 20);
            rightTitle.fontSize = 22;
            rightTitle.name = "rightTitle";
            rightTitle.depth = 2;
        }

        if (findBg == null)
        {
            findBg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 710, -260);
            findBg.SetDimensions(398,100);
            findBg.name = "findBg";
            findBg.depth = 1;
        }
        if (dragList == null)
        {
            // Static flag shared by every FriendItem, set before this list creates its cells; the
            // blacklist and enemies tabs set it the same way.
            FriendItem.showSendFlowerButton = false;
            dragList = new DragList(gameObject, new Vector4(178, -87, 446, 276), DragList.Horizontal, "dragList");
            dragList.setCell<FriendItem>(105, 438, 1, 1, 183, 0);
            dragList.setLocation(64, -167);
            dragList.setBarVisible(false);
            dragList.depth = PopupUtil.getNewDepth();
        }
       
        if (findGrid == null)
        {
            findGrid = UICreate.createUISprite(gameObject, "single_grid", 565, -261);
            findGrid.SetDimensions(PackUtil.packBgSize,PackUtil.packBgSize);
            findGrid.name = "findGrid";
            findGrid.depth = 2;
        }

        if (headImage == null)
        {
            headImage = UICreate.createUISprite(gameObject, "u1_f", 565, -261);
            headImage.SetDimensions(78, 78);
            headImage.name = "HeadImage";
            // Starts with no sprite; setFindFriendData picks the portrait once a search result
            // arrives.
            headImage.spriteName = "";
            // CalculateNextDepth puts each widget one above the highest depth already under this
            // GameObject, so the order of these blocks sets their stacking: portrait, then name,
            // level and faction labels.
            headImage.depth = NGUITools.CalculateNextDepth(gameObject);
        }

        if (playerNameLabel == null)
        {
            playerNameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            playerNameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            playerNameLabel.name = "find_playerNameLabel";
            playerNameLabel.transform.localPosition = new Vector3(640, -235, 0);
            playerNameLabel.text = "";
            playerNameLabel.SetDimensions(170, 30);
        }

        if (lvLabel == null)
        {
            lvLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            lvLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            lvLabel.name = "find_lvLabel";
            lvLabel.transform.localPosition = new Vector3(640, -260, 0);
            lvLabel.text = "";
            lvLabel.SetDimensions(170, 30);
        }

        if (factionLabel == null)
        {
            factionLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            factionLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            factionLabel.name = "factionLabel";
            factionLabel.transform.localPosition = new Vector3(569, -285, 0);
            factionLabel.text = "";
            factionLabel.SetDimensions(170, 30);
        }

        if (addBtn == null)
        {
            addBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 24);
            addBtn.setText(LanUtil.getValue("100006")); //手动控制文本
            addBtn.setLocation(149, -433, -10);
            addBtn.setDepth(3);
            addBtn.setSize(125, 60);
            addBtn.name = "addBtn";
            // Adds the currently selected recommendation, not the search result.
            addBtn.onClick = onAddBtnClick;
        }
        if (changeBtn == null)
        {
            changeBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 24);
            changeBtn.setText(LanUtil.getValue("100007")); //手动控制文本
            changeBtn.setLocation(335, -433, -10);
            changeBtn.setSize(125, 60);
            changeBtn.name = "changeBtn";
            changeBtn.setDepth(3);
            // Asks for a new set of recommendations; the reply comes back through setData.
            changeBtn.onClick = onChangeBtnClick;
           
        }

        if (nameInput == null)
        {
           
            nameInput = UICreate.createInput(gameObject, 0, 0, 100, 30);
            nameInput.setLocation(510, -141, 0);
            nameInput.setSize(260, 35);
            nameInput.name = "nameInput";
        }
        if (findBtn == null)
        {
            findBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 24);
            findBtn.setText(LanUtil.getValue("100008")); //手动控制文本
            findBtn.setLocation(847, -160, -10);
            findBtn.setDepth(3);
            findBtn.setSize(125, 60);
            findBtn.name = "findBtn";
            // Searches by the typed name; the result arrives later through setFindFriendData.
            findBtn.onClick = onFindBtnClick;
        }

            if (findAddBtn == null)
            {
                findAddBtn = UICreate.createButton(gameObject, "button", 0, 0, 125, 60, 24);
                findAddBtn.setText(LanUtil.getValue("100009")); //手动控制文本
                findAddBtn.setLocation(716, -433, -10);
                findAddBtn.setDepth(3);
                findAddBtn.setSize(125, 60);
                findAddBtn.name = "findAddBtn";
                // Adds the player found by the search.
                findAddBtn.onClick = onFindAddBtnClick;
                
            }
    }


 

    private void onAddBtnClick(GameObject btn)
    {
        // Nothing is selected in the recommendation list, so show an alert and send nothing.
        if (FriendUtil.currentFriendPushInfo == null)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(100028));
            return;
        }
			
        // The add message carries a list of ids even for one player, plus type 1, under the keys
        // list and type. onInBlackCallback builds the same message for the search result.
        List<long> list = new List<long>();
        list.Add(FriendUtil.currentFriendPushInfo.id);

        Hashtable ht = new Hashtable();
        ht.Add("list", list);
        ht.Add("type", 1);
        AppFacade.getInstance().SendNotification("sAddFriendToList", ht);
    }

    private void onChangeBtnClick(GameObject btn)
    {
        AppFacade.getInstance().SendNotification("sFriendPushInfo");
    }

    private void onFindBtnClick(GameObject btn)
    {
        // The local name hides the component's name property here. Trimming first means a name of
        // only spaces counts as empty and shows the alert instead of sending a search.
        string name = nameInput.getText().Trim();
        if (name.Length > 0)
        {
            AppFacade.getInstance().SendNotification("sFindFriend", name);
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100010"));
        }
    }

    /// <summary>
    /// Sends the add request for the searched player. It runs either directly or as the confirm
    /// callback of the blacklist prompt, so currentFindFriendVo must still be set when the dialog
    /// is confirmed.
    /// </summary>
    private void onInBlackCallback()
    {
        

        List<long> list = new List<long>();
        list.Add(currentFindFriendVo.id);
			
        Hashtable ht = new Hashtable();
        ht.Add("list", list);
        ht.Add("type", 1);
        AppFacade.getInstance().SendNotification("sAddFriendToList", ht);
    }

    private void onFindAddBtnClick(GameObject btn)
    {
        // With no search result, alert; the second check below does the return.
        if (currentFindFriendVo == null)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100011"));
        }
        if (currentFindFriendVo == null) return;
        // A blacklisted player is added only after the user confirms the prompt; anyone else is
        // requested at once.
        if (FriendUtil.isBlack(currentFindFriendVo.id))
        {
            MyAlert.getInstance().showWindow(LanUtil.getValue(100029), onInBlackCallback, LanUtil.getValue(100030));
        }
        else onInBlackCallback();
    }

    /// <summary>
    /// 设置好友推荐列表数据
    /// </summary>
    /// <param name="data"></param>
    public void setData(object data)
    {
			// data must be a List<object>; anything else makes the as-cast null, and the Count
			// check below throws.
			dragList.setListData(data as List<object>);

			// An empty list shows the tip label in place of the list; any items hide it.
			if ((data as List<object>).Count == 0) {
				tipLabel.gameObject.SetActive(true);
			} else {
				tipLabel.gameObject.SetActive(false);
			}
			
    }

    /// <summary>
    /// Runs after an add: drops the added recommendation, clears the selection, redraws, and
    /// selects the new first entry. FriendUtil.currentFriendPushInfo must be non-null on entry,
    /// because the loop reads its id.
    /// </summary>
    public void refreshDataAfterAdd() {

		List<object> items = new List<object>();
		// The list's own items replace the new list, so the removal below edits the shown
		// collection directly.
		items = dragList.list.items;

		  foreach (object temp in items) {
				
			  if ((temp as FriendVO).id == FriendUtil.currentFriendPushInfo.id) {
					
				  // Breaking right after Remove keeps the foreach valid, since changing a List
				  // during enumeration throws on the next step.
				  items.Remove(temp);
				  break;
			  }
		  }

	  FriendUtil.currentFriendPushInfo = null;

		// Re-applies the shortened list so the cells and the empty-list tip match it; removing the
		// only item shows the tip.
		setData(items);
		


		// With items left, finds the cell for the first one by id and runs its click handler as if
		// tapped.
		if (items.Count > 0) {
			object temp = items[0];
			List<ListCell> cells = dragList.list.cellList;
			int cellCount = cells.Count;
				
		for (int i = 0;i < cellCount;i++) {
				
				ListCell cell = cells[i];
				if ((cell as FriendItem).GetId() == (temp as FriendVO).id) {
					
					(cell as FriendItem).onAllClick(null);
					
					break;
				}
			}
		}
    }

    /// <summary>
    /// 设置查找好友数据
    /// </summary>
    /// <param name="data"></param>
    public void setFindFriendData(object data)
    {
        FriendVO vo = data as FriendVO;
        // A value that is not a FriendVO is ignored, and the previous result stays shown.
        if (vo != null)
        {
            currentFindFriendVo = vo;
            playerNameLabel.text = vo.name;
            // Levels above 1000 are split into two numbers for a format string, so 2035 gives 2
            // and 35. Lower levels show the number followed by a localized suffix.
            if(vo.lvl>1000)	lvLabel.text = string.Format(LanUtil.getValue(100362), vo.lvl/1000, vo.lvl%1000);
			else  lvLabel.text = vo.lvl + LanUtil.getValue(100363);

            factionLabel.text = vo.factionName;
            // The portrait name comes from career minus one, so career 2 gives u1_f.
            headImage.spriteName ="u"+(vo.career-1)+"_f";
        }
    }

    /// <summary>
    /// Builds the UI before requesting recommendations so the reply has widgets to fill. It then
    /// records this tab as the current friend window and takes a new depth for the friend menu.
    /// </summary>
    public void init()
    {
        InitUI();
        AppFacade.getInstance().SendNotification("sFriendPushInfo");
        FriendUtil.currentWinIndex = FriendUtil.TYPE_FIND_FRIEND_WINDOW;
        FriendUtil.friendMenuDepth = PopupUtil.getNewDepth();
    }

    
    public bool isCreated()
    {
        return true;
    }

  

    public string getTitle()
    {
			return LanUtil.getValue(100003);
    }

    public string getEnglishTitle()
    {
        return "FindFriend";
    }

   

    /// <summary>
    /// Drops references to titles, backgrounds and the grid and disposes the drag list. Buttons,
    /// input, labels and tip keep their fields, so the next InitUI reuses them rather than
    /// recreating them.
    /// </summary>
    public void dispose()
    {
        if (headImage != null)
        {
            headImage = null;
        }
        if (leftTitleBg != null)
        {
            leftTitleBg = null;
        }
        if (leftTitle != null)
        {
            leftTitle.text = "";
            leftTitle = null;
        }
        if (rightTitleBg != null) rightTitleBg = null;
        if (rightTitle != null)
        {
            rightTitle.text = "";
            rightTitle = null;
        }

        if (findGrid != null) findGrid = null;
        if (findBg != null) findBg = null;
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }
        if (bgSprite != null)
        {
            bgSprite = null;
        }

        if (bgSprite2 != null)
        {
            bgSprite2 = null;
        }
    }
}
}
