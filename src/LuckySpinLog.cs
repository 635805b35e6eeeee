/*
 * Side panel of a spin-event window that shows the spins left, a record of past draws, and a
 * button that opens the payment window. Start builds the widgets. SetData and SetLog write into
 * labels Start created, so they must be called after it. SetLog turns each record into one line of
 * text and joins the lines into one label. That label carries a collider and a chatLinkEvent so
 * its text can respond to clicks.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class LuckySpinLog : MonoBehaviour
{
    private UILabel lblSpinTime;
    private Button btnCharge;
    private UILabel lblRecord;
    // Use this for initialization
    void Start()
    {
        gameObject.name = "LuckySpinLog";
        UIAtlasSimpleBg uiAtlasSimpleBg = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("LuckySpin", "bb2","uiatlas"), 827, -327,266,374);

        UISprite title = UICreate.createUISprite(gameObject, "titleBg7", 827, -173);
        title.depth = 4;
        title.SetDimensions(234, 38);
        UILabel lbl = UICreate.createLabel(gameObject, LanUtil.getValue(111003), 758, -172, 100, 30, 23);
        lbl.depth = 5;

        lblSpinTime = UICreate.createYellowLabel(gameObject, "label", 0, 0, 100, 30, 20);
        lblSpinTime.gameObject.name = "lblSpinTime";
        lblSpinTime.transform.localPosition = new Vector3(666, -550);

        btnCharge = UICreate.createButton(gameObject, LanUtil.getValue(110059), 902, -548, 112, 52, 24);
        btnCharge.onClick = ClickBtn;
        btnCharge.gameObject.name = "btnCharge";
        btnCharge.styleName = "Button4";

        lblRecord = UICreate.createLabel(gameObject, "", 710, -213, 100, 30, 20);
        lblRecord.gameObject.name = "lblRecord";
        lblRecord.pivot = UIWidget.Pivot.TopLeft;
        lblRecord.overflowMethod=UILabel.Overflow.ClampContent;
        lblRecord.spacingY=0;
        lblRecord.SetDimensions(231, 306);
        lblRecord.effectStyle=UILabel.Effect.None;
        lblRecord.depth = 5;
        lblRecord.fontSize = 18;

        // The collider matches the label's size. Because the pivot is top-left, its center is
        // shifted half the width right and half the height down. For example, 231 by 306 gives a
        // center of (115.5, -153).
        BoxCollider box = lblRecord.gameObject.AddComponent<BoxCollider>();
        box.size = new Vector3(lblRecord.width, lblRecord.height);
        box.center = new Vector3(lblRecord.width / 2f, lblRecord.height / -2f);
        lblRecord.gameObject.AddComponent<chatLinkEvent>().parent = lblRecord.gameObject;
        lblRecord.gameObject.GetComponent<chatLinkEvent>().SetLuckyList();
    }

    public void SetData(int spinsLeft)
    {
        lblSpinTime.text = string.Format("剩余转盘次数:{0}", spinsLeft);
    }

    public void SetLog(List<ProtoDivineRecord> list)
    {
        lblRecord.text = "";
        string str = "";
        // Reverse changes the caller's list in place. The records are shown in the reverse of the
        // received order, and the index i passed to recordSpin counts positions after reversal.
        list.Reverse();
        for (int i=0;i<list.Count;i++)
        {
            string s = TreasureUtil.recordSpin(list[i],i);
            str = LanUtil.StringProfile(str, s);
        }
        // Every occurrence of one color hex code in the built text is swapped for another before
        // it is shown.
        str = str.Replace("ff58e5","f70dd3");
        lblRecord.text = str;
    }

    public void ClickBtn(GameObject go)
    {
        // Sends menuOpen with a ModuleParam that names PayWindow, in automatic mode.
        AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("PayWindow",0,ModuleParam.ACTION_AUTO,null));
    }
}
