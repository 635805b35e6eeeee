/*
 * Extends ToolImage to overlay equipment extras: a yellow "+level" label for enhanced items and,
 * at high enhancement on colored items, a color-matched effect. SetValue rebuilds these extras
 * after the base image is set. setPackImageDepth keeps the label above the image, and Unload hides
 * the label and destroys the effect.
 */
using UnityEngine;

public class EquipImage : ToolImage
{
    UIEffect queipEffect;
    UILabel qianghuaLvl;
    private string effectUrl;
    private string str="";
    /// <summary>
    /// Set to false to suppress the enhancement effect while still showing the level label.
    /// </summary>
    public bool showEffect = true;

    public EquipImage()
        : base()
    { }

    protected override void createChildren()
    {
        base.createChildren();
    }

    protected override void SetValue(IToolVO data)
    {
        base.SetValue(data);
        if (data == null)
            return;
        // Any earlier effect is destroyed first, so each shown item carries at most one.
        if (queipEffect!=null)
        {
            Destroy(queipEffect.gameObject);
            queipEffect = null;
        }
        // The label is created once and then reused. Items with packType 3 neither show nor hide
        // it, so it keeps whatever state it had.
        if ((data as EquipVO).intensifyLevel > 0 && (data as EquipVO).packType != 3)
        {
            if (qianghuaLvl == null)
                qianghuaLvl = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
            
            qianghuaLvl.transform.localScale = Vector3.one;
            qianghuaLvl.pivot = UIWidget.Pivot.BottomRight;
            qianghuaLvl.transform.localPosition = new Vector3(30, 13, 0);
            // Kept 4 above baseDepth. setPackImageDepth reapplies this offset when the depth
            // changes.
            qianghuaLvl.depth = 4 + baseDepth;
            qianghuaLvl.name = "qianghuaLvl";
            qianghuaLvl.gameObject.SetActive(true);
            qianghuaLvl.text = "[FFFF00]+" + (data as EquipVO).intensifyLevel + "[-]";
        }
        else if ((data as EquipVO).intensifyLevel == 0 && (data as EquipVO).packType != 3 && qianghuaLvl != null)
        {
            qianghuaLvl.text = "";
            qianghuaLvl.gameObject.SetActive(false);
        }

        // The effect appears only at level 8 or more with a color above 2. The switch maps colors
        // 3 to 7 to effect names; for example, color 5 at level 9 loads GUI_qianghua_gold.
        if ((data as EquipVO).intensifyLevel >= 8 && (data as EquipVO).color > 2 && showEffect)
        {
            switch ((data as EquipVO).color)
            {
                case 3: str = "GUI_qianghua_blue"; break;
                case 4: str = "GUI_qianghua_purple"; break;
                case 5: str = "GUI_qianghua_gold"; break;
                case 6: str = "GUI_qianghua_red"; break;
                case 7: str = "GUI_qianhua_yellow"; break;
            }
            queipEffect = UICreate.createEffect(base.gameObject, UrlManager.ModelPath( str, "effects/equipEffect"), 0, 0);
        }
    }

    public override void setPackImageDepth(int d)
    {
        base.setPackImageDepth(d);
        if (qianghuaLvl != null)
            qianghuaLvl.depth = 4 + baseDepth;
    }

    protected override void Unload()
    {
        base.Unload();
        if (qianghuaLvl != null)
        {
            qianghuaLvl.text = "";
            qianghuaLvl.gameObject.SetActive(false);
        }
        if (queipEffect != null)
        {
            Destroy(queipEffect.gameObject);
            queipEffect = null;
        }
    }

    public override void Clean()
    {
        base.Clean();
    }

    protected override void clickEquip()
    {
        base.clickEquip();
    }
}
