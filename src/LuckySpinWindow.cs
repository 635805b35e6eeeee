/*
 * Builds a lucky-spin window, with the concrete spin chosen by the id that GetWindow returns.
 * OnStart resets the click gate and builds the spin panel, log, title, button list and close
 * button. It then requests info, using type 0 for the purchase id and 1 otherwise. LuckySpinProxy
 * then passes replies to SetInitData, SetLotteryData and SetLog.
 */
using System.Collections;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using UnityEngine;
using AssemblyCSharp;

public class LuckySpinWindow : Window {
    private LuckySpinPanel luckSpinPanel;
    private LuckySpinLog luckSpinLog;
    private LuckSpinTitle luckSpinTitle;
    private ButtonList buttonList;
    private CustomInlayButton closeBtn;

    protected override void OnStart() {
        base.OnStart();
        this.setSize(978, 510);
        // A new window starts with clicks allowed, whatever state an earlier draw left behind.
        LuckySpinConfig.canClick = true;


        base.bg.gameObject.SetActive(false);

        GameObject panel = UICreate.createGameObject(content, 0, 0, 0);
        luckSpinPanel = panel.AddComponent<LuckySpinPanel>();
        luckSpinPanel.SetWindow(GetWindow());
        luckSpinPanel.transform.localPosition = new Vector2(26, 27);

        //背景图
        UISprite backGround = UICreate.createUISprite(this.gameObject, "defaultBaseboard2", 516, -324, null, null);
        backGround.SetDimensions(1000, 568);
        backGround.depth = -1;

        UISprite title = UICreate.createUISprite(this.gameObject, "title", 516, -36, null, null);

        UILabel labelInfo = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(111002), 460, -38, 100, 30, 28);
        labelInfo.depth = 1;

        //抽奖日志创建
        panel = UICreate.createGameObject(content, 0, 0, 0);
        luckSpinLog = panel.AddComponent<LuckySpinLog>();
        luckSpinLog.transform.localPosition = new Vector2(36, 27);

        //标题创建
        panel = UICreate.createGameObject(content, 0, 0, 0);
        luckSpinTitle = panel.AddComponent<LuckSpinTitle>();
        luckSpinTitle.SetWindow(GetWindow());
        luckSpinTitle.transform.localPosition = new Vector2(16, 23);

        //按钮组合创建
        GameObject buttonListObj = new GameObject("ButtonList");
        buttonList = buttonListObj.AddComponent<ButtonList>();
        buttonListObj.layer = content.layer;
        buttonListObj.transform.parent = content.transform;
        buttonList.gameObject.transform.localPosition = new Vector3(-129, -7, 0);
        // The button set depends on LuckySpinConfig.openList, so the icon push must have filled
        // openList before the window opens.
        buttonList.setType((int)LuckySpinConfig.GetButtonList(), GetWindow());
        buttonList.onCreateCompletely = new VoidCallback(ButtonComplete);

        base.closeBtn.gameObject.SetActive(false);

        closeBtn = UICreate.createCustomInlayButton(content, "closeBtn", "closeButton", "close_press", "", 997, -4, new UIEventListener.VoidDelegate(this.OnCloseClick), "MyUISettings");
        closeBtn.setDepth(10);

        // Any id other than PurchaseSpin, including the empty base id, requests type 1.
        AppFacade.getInstance().SendNotification("sGetSpinInfo", GetWindow() == LuckySpinConfig.PurchaseSpin ? 0 : 1);
    }

    private void ButtonComplete()
    {
        // The first loop greys buttons by position, so openList needs an entry for each button.
        // The second loop then sets buttons named SpinPurchase or SpinRecharge from their own
        // flag, and sets any other button to grey and disabled.
        ArrayList list = buttonList.pageArr;
        for (int i = 0; i < list.Count; i++)
        {
            Button btn = list[i] as Button;
            btn.SetBtnGray(LuckySpinConfig.openList[i] == 1 ? false : true);
            btn.enable = LuckySpinConfig.openList[i] == 1 ? true : false;
        }

        for (int i = 0; i < list.Count; i++)
        {
            int state = 0;
            Button btn = list[i] as Button;
            switch (btn.name)
            { 
                case "SpinPurchase":
                    state = LuckySpinConfig.openList[0];
                    break;
                case "SpinRecharge":
                    state = LuckySpinConfig.openList[1];
                    break;
                default:
                    break;
            }
            btn.SetBtnGray(state == 1 ? false : true);
            btn.enable = state == 1 ? true : false;
        }
        MainWinUtil.OpenFunction(LuckySpinConfig.PurchaseSpin, LuckySpinConfig.openList[0] == 1 ? true : false);
        MainWinUtil.OpenFunction(LuckySpinConfig.RechargeSpin, LuckySpinConfig.openList[1] == 1 ? true : false);
    }

    private void OnCloseClick(GameObject go) {
        destroy();
    }

    /// <summary>
    /// Waits one second and then moves the parent transform, not this window's own transform.
    /// </summary>
    private IEnumerator SetWindowLocation(Vector3 loc)
    {
        yield return new WaitForSeconds(1);
        this.gameObject.transform.parent.transform.localPosition = loc;
    }

    public void SetInitData(Proto.Proto50101801 msg)
    {
        // Both SetInitData and SetLotteryData pass left_time to the log.
        luckSpinLog.SetData(msg.left_time);
        luckSpinTitle.SetData(msg.start_tick, msg.end_tick, msg.left_tick);
        luckSpinPanel.SetData(msg.item_list, msg.cost,msg.baseline);
    }

    public void SetLotteryData(Proto.Proto50101802 msg)
    {
        luckSpinLog.SetData(msg.left_time);
        luckSpinPanel.SetLotteryData(msg.item_index_list);
    }

    public void SetLog(Proto.Proto81400911 msg)
    {
        // While a draw is still in progress (canClick is false), the log update is put off through
        // FrameTimerManager. The delegate captures msg for when it runs.
        if (!LuckySpinConfig.canClick)
        {
            //判断是否需要等几秒
            FrameTimerManager.getInstance().add(30, 1, delegate {
                luckSpinLog.SetLog(msg.record_list);
            });
        }
        else
            luckSpinLog.SetLog(msg.record_list);
    }
    
    /// <summary>
    /// Returns the window id. The base version returns an empty string, so OnStart then requests
    /// type 1.
    /// </summary>
    protected virtual string GetWindow()
    {
        return "";
    }
}
