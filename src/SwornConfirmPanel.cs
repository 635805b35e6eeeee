/*
 * Yes/no prompt for the sworn proposal. It plays drama "0", then after a short delay builds two
 * clickable labels near the bottom of the screen. A yes needs player level 30, and a team leader
 * must also confirm before sSworn is sent with true. A no sends false. Every click closes the
 * panel and reopens the npc talk module.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class SwornConfirmPanel : MonoBehaviour
{
    public static SwornConfirmPanel instance;

    private UILabel label1;

    private UILabel label2;

    void Start()
    {
        PopupUtil.z = 15;
        PopupUtil.openNum = 0;

        instance = this;
        Dictionary<string, object> obj = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("newbie"), "0.0") as Dictionary<string, object>;
        obj["npcId"] = "801040012";
        DramaPopup.play("0");

        DramaPopup.instance.onPlayEnd = onOver;

        // Invoke runs initUI 0.2 seconds later, finding the method by its name.
        Invoke("initUI", 0.2f);
    }



    private void onOver(GameObject g)
    {

    }

    private void initUI()
    {
        gameObject.AddComponent<UIPanel>().depth = 200;

        // On a 640-pixel-high screen this gives y = (-640 + 140) / 2 + 35 = -215.
        transform.localPosition = new Vector3(0, (-GlobalVar.fullScreenHeight + 140f) / 2f + 35f);
        UILabel label = UICreate.createLabel(gameObject, string.Format(LanUtil.getValue(110701),SwornUtil.getPartnerName()), -175, 0, 100, 30, 20);
        label.fontSize = 20;
        label1 = UICreate.createLabel(gameObject, LanUtil.getValue(110396), -115, -45, 100, 30, 20);
        label1.transform.localScale = new Vector3(1.1f, 1.1f, 1);
        label1.name = "Yes";
        label1.depth = 2;

        label2 = UICreate.createLabel(gameObject, LanUtil.getValue(110397), 52, -45, 100, 30, 20);
        label2.transform.localScale = new Vector3(1.1f, 1.1f, 1);
        label2.name = "No";
        label2.depth = 2;

        // Each label gets a 50 by 50 collider shifted 10 to the right, and onClick tells the two
        // apart by the names Yes and No.
        BoxCollider collider = label1.gameObject.AddComponent<BoxCollider>();
        collider.center = new Vector3(10, 0, 0);
        collider.size = new Vector3(50, 50, 0);
        UIEventListener.Get(label1.gameObject).onClick = onClick;

        collider = label2.gameObject.AddComponent<BoxCollider>();
        collider.center = new Vector3(10, 0, 0);
        collider.size = new Vector3(50, 50, 0);
        UIEventListener.Get(label2.gameObject).onClick = onClick;
    }

    private void onClick(GameObject g)
    {
        if (g.name.Equals("Yes"))
        {
            if (PlayerData.getInstance().data.lvl >= 30)
            {
                // For a leader, the request is sent only from the alert callback, after this panel
                // has already been destroyed.
                if (PlayerData.getInstance().data.teamVo.isLeager)
                {
                    MyAlert.cancelEnable = true;
                    MyAlert.getInstance().showWindow(LanUtil.getValue(110741), () =>
                    {
                        AppFacade.getInstance().SendNotification("sSworn", true);

                    }, "");
                }
                else
                    AppFacade.getInstance().SendNotification("sSworn", true);
            }
            else
                OperateAlert.getInstance().show(LanUtil.getValue(110737));

        }
        else
        {
            AppFacade.getInstance().SendNotification("sSworn", false);
        }
        // Runs after every click, including the under-level case where nothing is sent.
        instance = null;
        Destroy(gameObject);
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk", -1));
    }

    void OnDestroy()
    {
        // Also cleared here, so a panel destroyed some other way does not leave instance pointing
        // at it.
        instance = null;
    }
}
