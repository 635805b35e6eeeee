/*
 * Shows one row of the login-gift list for a single day: the day label, five reward icons, a VIP
 * requirement label and a claim button. createChildren builds the widgets once, and setData is
 * then called for each day bound to the row. setData fills the icons and works out from
 * LoginGiftDataCenter and the player's VIP value whether the button is usable. The button's look
 * is not set directly: setData and Took only set the enable flag and schedule setEnable, which
 * applies that flag once the button sprite exists.
 */
using UnityEngine;
using AssemblyCSharp;

public class LoginGiftListCell : DragListCell {
    LoginGiftListVO vo;
    UILabel lblDay;
    UILabel lblVipType;
    private CustomInlayButton btnGet;
    public const int THING_NUM = 5;
    private ToolImage[] tool;
    private UIEffect[] effects;
    private UILabel btnLbl;
    private int vipType = 100;
    /// <summary>
    /// Calls Clean on all THING_NUM tool images and drops them, so it expects createChildren to
    /// have filled the whole array.
    /// </summary>
    public override void clean() {
        if (tool != null) {
            for (int i = 0; i < THING_NUM; i++) {
                tool[i].Clean();
                tool[i] = null;
            }
            tool = null;
        }
    }
    protected override void createChildren() {
        lblDay = UICreate.createLabel(this.gameObject, "", 16, -5, 100, 30, 20);
        lblDay.fontSize = 25;
        lblDay.spacingX = 5;
        lblVipType = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lblVipType.pivot = UIWidget.Pivot.Center;
        lblVipType.transform.localPosition = new Vector3(800, 30);
        this.btnGet = UICreate.createCustomInlayButton(this.gameObject, "getBtn", "Button_pressedImage", "Button_pressedImage", "Button_pressedImage", 800, -10, new UIEventListener.VoidDelegate(this.onGetClick), "MyUISettings");
        this.btnGet.setSize(127, 60);
        this.btnGet.setDepth(5);
        // UIDragPanelContents passes drags that start on the button to the scroll panel, so the
        // list still scrolls. The icons get the same component below.
        this.btnGet.gameObject.AddComponent<UIDragPanelContents>();
        btnLbl = UICreate.createNormalLabel(this.btnGet.gameObject, " ", -52, 11, 100, 30, 20);
        btnLbl.fontSize = 24;
        btnLbl.pivot = UIWidget.Pivot.Center;
        btnLbl.transform.localPosition = new Vector2(-2.5f, 0f);
        btnLbl.effectStyle = UILabel.Effect.Outline;
        btnLbl.effectColor = new Color32(132, 45, 14, 255);
        btnLbl.applyGradient = true;
        btnLbl.gradientBottom = new Color32(251, 221, 56, 255);
        btnLbl.depth = this.btnGet.depth + 1;
        // X positions come out as 170, 260, 350, 440 and then 620, because the step after index 3
        // is 180 instead of 90. This sets the fifth slot, the VIP reward, apart.
        int posX = 170;
        tool = new ToolImage[THING_NUM];
        effects = new UIEffect[THING_NUM];
        for (int i = 0; i < THING_NUM; i++) {
            tool[i] = UICreate.create<ToolImage>(this.gameObject, posX, 0, 0);
            tool[i].name = i.ToString();
            tool[i].setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            tool[i].gameObject.AddComponent<UIDragPanelContents>();
            tool[i].setPackImageDepth(5);
            posX += (i == 3 ? 180 : 90);
        }
        base.createChildren();
    }

    private void onGetClick(GameObject go) {
        AudioUtil.playClickBtnSound();
        // Sends only the day number. The claim itself is handled by whoever listens for
        // sGetLoginGift.
        AppFacade.getInstance().SendNotification("sGetLoginGift", vo.day);
    }

    private void ActiveCollider() {
        bgCollider.enabled = true;
    }

    protected override void setData(object data) {
        vo = data as LoginGiftListVO;
        lblDay.text = string.Format(LanUtil.getValue(14),vo.day);
        // Reset on every bind because rows are reused; a stale level or state would gate the
        // button wrongly.
        vipType = 100;
        enable = true;
        CancelInvoke("setEnable");
        // setEnable reads enable when it runs, not when it is scheduled. Any later Invoke in this
        // method therefore applies the same final value as this one.
        Invoke("setEnable", 0.1f);
        for (int i = 0; i < THING_NUM; i++) {
            // giftsData must have at least THING_NUM entries. Index 4 is read as the VIP reward.
            Proto.TipsItem item = vo.giftsData[i];
            ToolVO toolVO;
            // Ids below 4 get a plain icon from the toolIcon atlas with color 4. Other ids get a
            // pack item VO and are marked as prop cells.
            if (item.id < 4) {
                toolVO = new ToolVO();
                toolVO.url = UrlManager.ModuleAtlasPath("toolIcon", item.id.ToString(), "uiatlas");
                toolVO.color = 4;
            }
            else {
                toolVO = MoreUtil.PackVo(item.id.ToString());
                tool[i].cellType = CellType.Cell_Prop;
            }
            // Both branches take the type from PackConfig under the key "<id>.type", for example
            // "1001.type".
            toolVO.type = JsonUtil.getInt(PackConfig.getConfig(),item.id+".type");
            toolVO.counts = item.amount;
            toolVO.bind = item.extra_1;
            tool[i].Value = toolVO;

            // Rows are reused, so the glow from the previous bind is destroyed first and only
            // recreated when is_special is 1.
            if (effects[i] != null) {
                Destroy(effects[i].gameObject);
                effects[i] = null;
            }
            if (item.is_special == 1)
                effects[i] = UICreate.createEffect(tool[i].gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0);

            // VIP奖励礼包
            if (i == 4) {
                vipType = vo.giftsData[i].vip_type;
                // The shown level is vipType minus 99, so a vip_type of 102 shows as 3. The text
                // is red while the player's vipType is below the requirement and green otherwise.
                string title = string.Format(LanUtil.getValue("101186"), vipType - 99);
                lblVipType.text = HtmlUtil.Color(title, PlayerData.getInstance().data.vipType < vipType ? "ff0000" : "00ff00");
            }
        }
        if (PlayerData.getInstance().data.vipType < vipType)
            btnLbl.text = LanUtil.getValue(101187);
        else
            btnLbl.text = LanUtil.getValue(101188);

        // Logged-in days cover this day. If the day is in drawDays, the row checks drawVips: a
        // match means both rewards were taken. Otherwise the button stays enabled only for players
        // who meet the VIP requirement. A day not in drawDays leaves the button enabled.
        if (LoginGiftDataCenter.loginDays >= vo.day) {
            int count = LoginGiftDataCenter.drawDays.Count;
            for (int i = 0; i < count; i++) {
                if (LoginGiftDataCenter.drawDays[i] == vo.day) {
                    for (int j = 0; j < LoginGiftDataCenter.drawVips.Count; j++) {
                        if (LoginGiftDataCenter.drawVips[j] == vo.day) {
                            // 已领取 VIP
                            Took();
                            return;
                        }
                    }
                    // 已领取  非VIP
                    btnLbl.text = LanUtil.getValue(101188);
                    if (PlayerData.getInstance().data.vipType < vipType) {
                        enable = false;
                        Invoke("setEnable", 0.1f);
                    }
                    break;
                }
            }
        }
        else {
            // 未领取
            enable = false;
            Invoke("setEnable", 0.1f);
        }
    }
    /// <summary>
    /// Marks the day as fully claimed. The label depends on the VIP comparison, and the button is
    /// always disabled.
    /// </summary>
    public void Took() {
        if (PlayerData.getInstance().data.vipType < vipType)
            btnLbl.text = LanUtil.getValue(101188);
        else
            btnLbl.text = LanUtil.getValue("15");
        enable = false;
        Invoke("setEnable", 0.1f);
    }
    /// <summary>
    /// Retries every 0.1s until the button sprite exists, then greys it and turns off its collider,
    /// or restores its normal look and collider when enable is true.
    /// </summary>
    private void setEnable() {
        // The UISprite may not exist yet right after creation, so the call reschedules itself
        // until it does.
        if (this.btnGet.GetComponent<UISprite>() == null) {
            Invoke("setEnable", 0.1f);
            return;
        }

        if (!enable) {
            this.btnGet.GetComponent<UISprite>().color = new Color(0f, 1, 1);
            btnLbl.color = Color.white;
            btnLbl.effectColor = new Color32(0, 0, 0, 255);
            btnLbl.applyGradient = false;
            this.btnGet.GetComponent<BoxCollider>().enabled = false;
        }
        else {
            this.btnGet.GetComponent<UISprite>().color = Color.white;
            btnLbl.color = Color.white;
            btnLbl.effectColor = new Color32(132, 45, 14, 255);
            btnLbl.applyGradient = true;
            this.btnGet.GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Returns the state from the latest setData or Took, even before setEnable has applied it.
    /// </summary>
    public bool CanGet() {
        return enable;
    }

    /// <summary>
    /// Reset to true on every bind in setData; setEnable reads it to style the button.
    /// </summary>
    private bool enable = true;

    /// <summary>
    /// Does nothing before createChildren, and skips slots that have no effect.
    /// </summary>
    public override void showEffect(bool show) {
        if (effects == null)
            return;
        for (int i = 0; i < THING_NUM; i++) {
            if (effects[i] != null) {
                effects[i].gameObject.SetActive(show);
            }
        }
    }
}
