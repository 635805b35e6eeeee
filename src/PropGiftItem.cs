/*
 * Builds and runs one gift-pack card in the prop sale panel. The card has an NGUI background, a
 * buy button, a collider, price and left-count labels, currency sprites and one icon slot per pack
 * item. setData must run first: it calls CreateChildren and CreateImage, then fills the
 * Proto11403703 request that onBuy later sends as "sBuyThings". The left count sets the button
 * state, and -1 means unlimited, which hides the count label and makes Refresh skip the card. A
 * click asks for confirmation only while the time passed to setData was above zero.
 */
using UnityEngine;
using AssemblyCSharp;

public class PropGiftItem : MonoBehaviour {

    UIAtlasSimpleBg base_Bg;
    UISprite sp_money_old;
    UISprite sp_money_new;
    UISprite sp_line;
    UILabel lbl_title;
    UILabel lbl_present_price;
    UILabel lbl_original_price;
    UILabel lbl_lefttimes;
    ToolImage[] image;
    /// <summary>
    /// The purchase request is reused. setData puts the activity, pack id, index and a quantity of
    /// 1 into it before any click can send it.
    /// </summary>
    Proto.Proto11403703 item;
	BoxCollider box;
	Button btn_buy;
    private bool isUnlimit = false;
    private bool isShow = true;
    private string str_title_color = "[00ff00]";
    private int default_buy_num = 1;
    private bool isOutTime=true;
	/// <summary>
	/// Only the background, button and collider are guarded by null checks. The labels, sprites and
	/// request object are created again on every call.
	/// </summary>
	void CreateChildren () {
		if(base_Bg==null){
			base_Bg = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("propsale", "board"), 
			                                          0, 0, 1,1,0);
			base_Bg.name = "base_Bg";
			base_Bg.depth = -1;
			base_Bg.SetDimensions (465,182);
		}

		if(btn_buy==null){
			btn_buy = UICreate.createButton (gameObject,
			                                       LanUtil.getValue (111502), 95, -55, 125, 60, 24);
			btn_buy.name="btn_buy";
			btn_buy.styleName = "Button4";
            btn_buy.setSize(124,60);
			btn_buy.setDepth(3);
            btn_buy.ResetLablePos(new Vector3(0, 12, 0));
		}

		if (box == null) {
			box = gameObject.AddComponent<BoxCollider>();
            box.size = new Vector3(442, 176);
		}

        lbl_title = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lbl_title.name = "lbl_title";
		lbl_title.pivot = UIWidget.Pivot.Center;
        lbl_title.effectStyle = UILabel.Effect.Outline;
        lbl_title.effectColor = new Color32(100,63,35,255);
        lbl_title.transform.localPosition = new Vector3(0, 73);

        lbl_original_price = UICreate.createLabel(gameObject, "[s]" +LanUtil.getValue(100910), 0, 0, 100, 30, 20);
        lbl_original_price.name = "lbl_original_price";
        lbl_original_price.effectStyle = UILabel.Effect.Outline;
        lbl_original_price.effectColor = new Color32(100, 63, 35, 255);
        lbl_original_price.transform.localPosition = new Vector3(-144, -40);
        lbl_original_price.depth= 3;

        lbl_present_price = UICreate.createLabel(gameObject, LanUtil.getValue(100911), 0, 0, 100, 30, 20);
        lbl_present_price.name = "lbl_present_price";
        lbl_present_price.effectStyle = UILabel.Effect.Outline;
        lbl_present_price.effectColor = new Color32(100, 63, 35, 255);
        lbl_present_price.transform.localPosition = new Vector3(-144, -66);

        lbl_lefttimes = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lbl_lefttimes.name = "lbl_lefttimes";
        lbl_lefttimes.transform.localPosition = new Vector3(47, -67);
        lbl_lefttimes.depth = 4;

		sp_money_old = UICreate.createUISprite (gameObject,"money_3",-78,-40,null,null);
		sp_money_old.name="sp_money_old";
        // This gives depth 2, one below the original-price label's depth of 3.
        sp_money_old.depth =lbl_original_price.depth - 1;

		sp_money_new = UICreate.createUISprite (gameObject,"money_3",-78,-66,null,null);
		sp_money_new.name="sp_money_new";
        // Drawn one above the present-price label, whose depth stays at the value createLabel gave
        // it.
        sp_money_new.depth =lbl_present_price.depth + 1;

		item = new Proto.Proto11403703 ();
	}

	
	/// <summary>
	/// Creates count hidden slots in a row 100 units apart, starting at x = -154, so slot 2 sits at
	/// x = 46. setData shows each slot once it has a value.
	/// </summary>
	void CreateImage (int count) {
		image = new ToolImage[count];
		for (int i = 0; i < count; i++) {
			image [i] = UICreate.create<ToolImage> (gameObject, 0, 0, 0);
			image[i].name = "prop"+i;
			image[i].transform.localPosition = new Vector3 (-154 +i* 100, 20f);
			image [i].setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
			image[i].ShowSingleGrid = false;
			image [i].cellType = CellType.Cell_Prop;
			image[i].gameObject.SetActive(false);
			UIAtlasSimpleBg grid = UICreate.createUIAtlasSimpleBg (image [i].gameObject, UrlManager.ModuleAtlasPath ("treasure", "small_grid"), 
				                                                   0, 0, 1, 1, 0);
			grid.depth = 0;
		}

	}
	
	void btnClick(GameObject go){
		// Clicks after the countdown has ended do nothing. The confirmation text embeds the title
		// label's text, colour prefix included.
		if (!isOutTime) {
            MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue(111503), lbl_title.text), onBuy, "", null, 0, false, 24, 400, 250);
		}
	}

	void onBuy(){
		AppFacade.getInstance ().SendNotification ("sBuyThings", item);
	}

    //有数据计时器的数据重新设置
    public void setData(Proto.ProtoSalePropsPack data, int index, long activityId, int time) {
        // Order matters here. CreateChildren must run before the fields below are touched, and
        // CreateImage must size the slot array to data.items.Count before the loop indexes it. A
        // time of 0 or less marks the card as out of time.
        CreateChildren();
        CreateImage(data.items.Count);
        myId = data.id;
        item.tag_id = activityId;
        item.item_id = data.id;
        myIndex = index;
        isOutTime = (time <= 0);
        item.item_index = index;
        item.buy_number = default_buy_num;
        sp_money_old.spriteName = "money_" + data.money_type.ToString();
        sp_money_old.MakePixelPerfect();
        sp_money_new.spriteName = "money_" + data.money_type.ToString();
        sp_money_new.MakePixelPerfect();
        lbl_original_price.text = lbl_original_price.text + "    " + data.old_price.ToString();
        lbl_present_price.text = lbl_present_price.text + "    " + data.sale_price.ToString();
        lbl_lefttimes.text = string.Format(LanUtil.getValue(111501), data.left_times);
        lbl_title.text = str_title_color + data.name;
        // Worked cases: left_times 3 keeps the count label visible and wires the click. 0 disables
        // the button. -1 wires the click, sets isUnlimit, hides the count label and centres the
        // button caption.
        btn_change(data.left_times);
        check_buy_type(data.left_times);
        isShow =!(this.GetType());
        ResetButton();
        ShowLeftTimes(isShow);
        for (int i = 0; i < data.items.Count; i++)
        {
            // Looks each item up by its id as a string and copies the bind flag and amount onto
            // the result before showing it in slot i. The vo field ends up holding the last item.
            vo = MoreUtil.getVoById(data.items[i].id.ToString());
                vo.bind = data.items[i].bind;
                vo.counts = data.items[i].amount;
                image[i].Value = vo;
                image[i].gameObject.SetActive(true);
        }
    }
    //无数据更新计时器
    public void Refresh(long leftimes) {
        // Unlimited cards ignore these updates, so their hidden label and wired button stay as
        // setData left them.
        if (!this.GetType()) {
            lbl_lefttimes.text = string.Format(LanUtil.getValue(111501), leftimes.ToString());
            btn_change(leftimes);
        }
    }

    public int GetIndex() {
        return myIndex;
    }

    public long GetId()
    {
        return myId;
    }

    public void OverTime() {
        // Disables buying without changing isOutTime.
        btn_buy.enable = false;
        
    }

    private void btn_change(long times) {
        // Only a count of 0 or below, other than -1, disables the button. Any other count,
        // including -1, attaches btnClick.
        if (times <= 0&&times!=-1)
        {
            btn_buy.enable = false;
        }
        else {
            btn_buy.onClick =this.btnClick;
        }
    }

    /// <summary>
    ///true：不限量  false：限量
    /// </summary>
    /// <param name="times"></param>
    private void check_buy_type(long times) {
        isUnlimit =( times == -1)?true:false;
    }
    /// <summary>
    ///true：不限量  false：限量
    /// </summary>
    private bool GetType()
    {
        return isUnlimit;
    }

    private void ShowLeftTimes(bool isShow) { 
         lbl_lefttimes.gameObject.SetActive (isShow);
   
    }
    private void ResetButton() {
        // Applies only to unlimited cards: the caption moves from y = 12, as set in
        // CreateChildren, back to the button centre.
        if (GetType())
        {
            btn_buy.ResetLablePos(Vector3.zero);
        }
    }
    private long myId;
    private int myIndex;
    private ToolVO vo;
}
