/*
 * Window of the fight-soul screen, holding the refine panel, the upgrade panel, a master image and
 * five element slots. OnStart builds the UI, asks for soul info, and registers the mediator that
 * calls back setData, refine and upgrade with server replies. The window keeps the last soul-info
 * message and patches it when an upgrade reply comes in. Refining runs a timed chain of effects
 * and updates the soul-power label only at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class FightSoulWindow:Window
{
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    private SimpleBg bg;
    private UILabel lblFSValue;
    private FightSoulPanel fightSoulPanel;
    private FightSoulUpgradePanel fightSoulUpgradePanel;
    private List<ElementImage> elementList = new List<ElementImage>();
    private FightSoulMaster masterImage;
    /// <summary>
    /// Five slot positions, indexed by the remapped index in initUI, not by soul order.
    /// </summary>
    private int[,] points = new int[,] { { 366, -102 }, { 248, -172 }, { 488, -172 }, { 268, -308 }, { 467, -308 } };
    private Proto51403410 data;
    private UIEffect element5Effect;
    private long fsValue;


    protected override void OnStart()
    {
        initUI();
        //监听
        AppFacade.getInstance().SendNotification("sFightSoulInfo");
        AppFacade.getInstance().RegisterMediator(new FightSoulMediator(this));
        setSize(978, 510);
    }
    private void initUI()
    {
        fightSoulPanel = UICreate.create<FightSoulPanel>(content, 830, -25, 0);
        fightSoulPanel.name = "fightSoulPanel";

        fightSoulUpgradePanel = UICreate.create<FightSoulUpgradePanel>(content, 345, -448, 0);
        fightSoulUpgradePanel.name = "fightSoulUpgradePanel";

        masterImage = UICreate.create<FightSoulMaster>(content, 648, -75, 0);
        masterImage.name = "masterImage.";

        //背景
        bg = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("others/fightSoulBg.jpg"), 502, -330, 0, 0);

        //右侧背景
        UISprite rightBg = UICreate.createUISprite(base.gameObject, "promoteBg", 829, -332);
        rightBg.SetDimensions(274, 478);
        rightBg.depth = 1;

        //下侧背景
        UISprite downBg = UICreate.createUISprite(base.gameObject, "promoteBg", 357, -493);
        downBg.SetDimensions(622, 152);
        downBg.depth = 1;

        //全身魄力属性
        UIAtlasSimpleBg forceBg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("artifact", "force", "uiatlas"), 75, -113);
        forceBg.depth = 2;
        cleanList.Add(forceBg);

        //魂力附加提示
        UIAtlasSimpleBg fightSoulBg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("fightSoul", "fightSoulValue", "uiatlas"), 95, -396);
        fightSoulBg.depth = 2;
        cleanList.Add(fightSoulBg);

        lblFSValue = UICreate.createLabel(fightSoulBg.gameObject, "", 52, -4, 100, 30);
        lblFSValue.fontSize = 20;
        lblFSValue.name = "lblFSValue";
        lblFSValue.depth = 2;

        element5Effect = UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_wuHun_5ring", "effects/fightSoul"), 469, -316);
        for (int i = 0; i < 5; i++)
        {
            int index = i;
            // Remaps soul order to positions: soul 0→0, 1→4, 2→2, 3→1, 4→3. elementList stays in
            // soul order, so elementList[i] matches soul_info[i].
            if (i == 1) index = 4;
            if (i == 3) index = 1;
            if (i == 4) index = 3;
            ElementImage ei = UICreate.create<ElementImage>(content, points[index, 0], points[index, 1], 0);
            ei.name = ("image" + index);
            elementList.Add(ei);
        }

    }

    public override void destroy()
    {
        AppFacade.getInstance().RemoveMediator("FightSoulMediator");
        base.destroy();
    }

    internal void setData(Proto51403410 data)
    {
        this.data = data;
        lblFSValue.text = data.value.ToString();
        fightSoulPanel.setData(data);
        // Assumes at most five souls, one per element slot.
        for (int i = 0; i < data.soul_info.Count; i++)
        {
            elementList[i].setData(data.soul_info[i]);
        }
        // The first soul is preselected so the upgrade panel never starts empty when souls exist.
        if (data.soul_info.Count != 0)
            selectElement(data.soul_info[0]);
        setMasterImageEffect();
    }
    private void setMasterImageEffect()
    {
        if (data.soul_info.Count == 0)
            return;
        // The master effect follows the lowest process among all souls; processes 3, 1 and 4 give
        // 1.
        int process = data.soul_info[0].process;
        for (int i = 1; i < data.soul_info.Count; i++)
        {
            int tmp = data.soul_info[i].process;
            if (process > tmp)
                process = tmp;
        }
        masterImage.setEffect(process);
    }

    internal void refine(Proto51403411 msg)
    {
        fsValue = msg.value;
        fightSoulPanel.setRefinePack();
        UIEffect effect = UICreate.createEffect(base.gameObject, UrlManager.ModelPath("GUI_wuHun_moving", "effects/fightSoul"), 824, -453);
        // Moves the effect from the refine panel to the soul-power label in 0.5 seconds, and it is
        // destroyed at the same moment.
        iTween.MoveTo(effect.gameObject, iTween.Hash("position", new Vector3(174, -397), "time", 0.5f, "islocal", true, "easeType", iTween.EaseType.easeInSine));
        Destroy(effect.gameObject, 0.5f);
        // Chain is move (0.5 s), then the absorb effect, then setFSValue 0.5 s later, so the label
        // changes about 1 second after the reply.
        Invoke("xiShou", 0.5f);
    }

    private void xiShou()
    {
        UIEffect effect = UICreate.createEffect(base.gameObject, UrlManager.ModelPath("GUI_wuHun_xiShou", "effects/fightSoul"), 174, -397);
        // The new value stays hidden until this second delay ends; fsValue already holds it.
        Invoke("setFSValue", 0.5f);
    }
    private void setFSValue()
    {
        lblFSValue.text = fsValue.ToString();
    }

    internal void upgrade(Proto51403412 msg)
    {
        for (int i = 0; i < data.soul_info.Count; i++)
        {
            // Matches by soul id and updates the cached message in place, so later calls to
            // setData on the panel see the new level and process.
            if (data.soul_info[i].id == msg.soul_info.id)
            {
                data.soul_info[i].lvl = msg.soul_info.lvl;
                data.soul_info[i].process = msg.soul_info.process;
                elementList[i].setLvl(msg.soul_info.lvl);
            }
        }
        setMasterImageEffect();
        // Stores and shows the value at once; the upgrade path has no delayed effect.
        lblFSValue.text = (fsValue = msg.value).ToString();
        fightSoulPanel.setData(data);
        // The upgrade panel switches to the soul just upgraded, whichever was selected before.
        fightSoulUpgradePanel.setData(msg.soul_info);
    }

    internal void selectElement(ProtoFairyAct data)
    {
        fightSoulUpgradePanel.setData(data);
    }

    internal void refreshFightSoulPanel()
    {
        fightSoulPanel.refreshLabel();
    }

    internal void allSelectOrNot(bool p)
    {
        fightSoulPanel.allSelectOrNot(p);
    }
}
