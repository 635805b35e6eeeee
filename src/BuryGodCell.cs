/*
 * Builds one difficulty card for the 24110 dungeon list: a clickable box, a level label tinted by
 * type, and a background image chosen by type. The level under "lvl" + type in the 24110 config is
 * shown on the label and, once the image loads, compared with the player's level to grey the card.
 */
using UnityEngine;
using AssemblyCSharp;

public class BuryGodCell : MonoBehaviour
{
    private SimpleBg bg;
    private UILabel lblLvl;
    public int type;
    private object config;

    void Start()
    {
        config = ConfigManager.getInstance().getMiniJson("fuben");
        config = JsonUtil.getMiniObject(config, "24110." + ( 24110 + (type - 1) * 10));
        // The 225 by 280 collider is what lets the click listener that BuryGodPanel attaches to
        // this object receive clicks.
        gameObject.AddComponent<BoxCollider>().size = new Vector3(225, 280, 0);
        config = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("fuben"), "24110");
        lblLvl = UICreate.createNormalLabel(gameObject, transLvl(JsonUtil.getInt(config, "lvl" + type)), 0, 0, 100, 30, 20);
        lblLvl.pivot = UIWidget.Pivot.Center;
        lblLvl.transform.localPosition = new Vector3(0, -93);
        lblLvl.color = getColor();
        bg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("fubenList/BuryGod-" + type + ".png"), 0, 0, 0, 0);
        bg.loadOverFun = loadOver;
    }

    private void loadOver(string str)
    {
        // This runs as the image's load callback, so greying only happens once the texture exists.
        // A player level equal to the requirement keeps the colour.
        if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(config, "lvl" + type))
        {
            bg.setGray(true);
        }
    }

    /// <summary>
    /// 1,2,3,4颜色对应绿，蓝，紫，红
    /// </summary>
    /// <returns></returns>
    private Color getColor()
    {
        if (type == 1) return new Color32(62, 205, 34, 255);
        if (type == 2) return new Color32(32, 220, 222, 255);
        if (type == 3) return new Color32(236, 38, 234, 255);
        if (type == 4) return new Color32(234, 26, 26, 255);
        return Color.white;
    }

    private string getTypeName()
    {
        if (type == 1) return "普通模式";
        if (type == 2) return "困难模式";
        if (type == 3) return "地狱模式";
        if (type == 4) return "噩梦模式";
        return "";
    }

    private string transLvl(int lvl)
    {
        // Above 1000 the value is split into thousands and remainder, so 1050 passes 1 and 50 to
        // the format. Exactly 1000 takes the else branch and yields "0" plus the suffix.
        if (lvl > 1000)
        {
            return string.Format(LanUtil.getValue("100362"), lvl / 1000, lvl % 1000);
        }
        else
        {
            return (lvl % 1000).ToString() + LanUtil.getValue("100363");
        }
    }
}
