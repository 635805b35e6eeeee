/*
 * Builds one difficulty cell of the 22000 instance list, chosen by the public type field (1 to 4),
 * which must be set before Start runs. Start first reads this tier's own entry to decide whether
 * to show the cleared marker. It then replaces config with the shared "22000" object, which the
 * level label, the cost label and loadOver read. The background image loads asynchronously, and
 * once it has loaded loadOver grays it if the player is below the tier's level.
 */
using AssemblyCSharp;
using UnityEngine;

public class DragonDenCell : MonoBehaviour
{
    private void Start()
    {
        this.config = ConfigManager.getInstance().getMiniJson("fuben");
        // 0x55f0 is 22000, so type 3 reads the key "22000.22020".
        this.config = JsonUtil.getMiniObject(this.config, "22000." + (0x55f0 + ((this.type - 1) * 10)));
        // The collider gives the cell a 225 by 280 click area.
        BoxCollider localCollider = base.gameObject.AddComponent<BoxCollider>();
        localCollider.size = new Vector3(225f, 280f, 0f);

        if (this.config is Proto.ProtoScriptInfo && (this.config as Proto.ProtoScriptInfo).is_pass == 1)
        {
            UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("fubenAtlas", "state2", "uiatlas"), 0f, -30f, 1, 1, 0f).depth = 3;
        }

        // config is overwritten here, and loadOver later reads this shared object rather than the
        // tier entry.
        this.config = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("fuben"), "22000");
        this.lblLvl = UICreate.createNormalLabel(base.gameObject, this.transLvl(JsonUtil.getInt(this.config, "lvl" + this.type)), 0, 0, 100, 30, 20);
        this.lblLvl.pivot = UIWidget.Pivot.Center;
        this.lblLvl.transform.localPosition = new Vector3(0f, -80f);
        this.lblLvl.color = this.getColor();
        this.lblLvl.depth = 3;
        UILabel label = UICreate.createNormalLabel(base.gameObject, "进入消耗体力:" + JsonUtil.getString(this.config, "strength." + (this.type - 1)), -76, -100, 180, 30, 20);
        label.depth = 3;
        this.bg = UICreate.createSimpleBg(base.gameObject, UrlManager.GetImagesPath("fubenList/DragonDen-" + this.type + ".jpg"), 0, 0, 0, 0, 0f);
        this.bg.loadOverFun = new SimpleBg.loadCompleteCallback(this.loadOver);
        this.bg.depth = 2;
    }

    private void loadOver(string str)
    {
        if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(this.config, "lvl" + this.type))
        {
            this.bg.setGray(true);
        }
    }

    private Color getColor()
    {
        if (this.type == 1)
        {
            return new Color32(0x3e, 0xcd, 0x22, 0xff);
        }
        if (this.type == 2)
        {
            return new Color32(0x20, 220, 0xde, 0xff);
        }
        if (this.type == 3)
        {
            return new Color32(0xec, 0x26, 0xea, 0xff);
        }
        if (this.type == 4)
        {
            return new Color32(0xea, 0x1a, 0x1a, 0xff);
        }
        return Color.white;
    }

    private string getTypeName()
    {
        if (this.type == 1)
        {
            return "normal";
        }
        if (this.type == 2)
        {
            return "hard";
        }
        if (this.type == 3)
        {
            return "harder";
        }
        if (this.type == 4)
        {
            return "hardest";
        }
        return "";
    }

    private string transLvl(int lvl)
    {
        // Values above 1000 are split into lvl / 1000 and lvl % 1000 for the format, e.g. 1050
        // gives 1 and 50; smaller values use lvl % 1000 followed by a suffix.
        if (lvl > 0x3e8)
        {
            return string.Format(LanUtil.getValue("100362"), lvl / 0x3e8, lvl % 0x3e8);
        }
        return (lvl % 0x3e8) + LanUtil.getValue("100363");
    }

    private SimpleBg bg;
    private UIAtlasSimpleBg lblName;
    private UILabel lblLvl;
    public int type;
    private object config;
}
