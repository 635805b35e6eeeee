/*
 * Builds one difficulty card for the 23000 dungeon list. It shows a clickable 225 by 280 box, a
 * level label coloured by type and a background image chosen by type. The card turns grey after
 * its image loads if the player is below the level listed under "lvl" + type.
 */
using UnityEngine;
using AssemblyCSharp;

public class DemonCell : MonoBehaviour
{
    private SimpleBg bg;
    private UILabel lblLvl;
    public int type;
    private object config;

    void Start()
    {
        config = ConfigManager.getInstance().getMiniJson("fuben");
        config = JsonUtil.getMiniObject(config, "23000." + (23000 + (type - 1) * 10));
        gameObject.AddComponent<BoxCollider>().size = new Vector3(225, 280, 0);
        config = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("fuben"), "23000");
        lblLvl = UICreate.createNormalLabel(gameObject, transLvl(JsonUtil.getInt(config, "lvl" + type)), 0, 0, 100, 30, 20);
        lblLvl.pivot = UIWidget.Pivot.Center;
        lblLvl.transform.localPosition = new Vector3(0, -93);
        lblLvl.color = getColor();
        // The label's depth of 3 keeps it above the image at depth 2.
        lblLvl.depth = 3;
        bg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("fubenList/Demon-" + type + ".jpg"), 0, 0, 0, 0);
        bg.loadOverFun = loadOver;
        bg.depth = 2;
    }

    private void loadOver(string str)
    {
        // This only runs from the image load callback, and a level equal to the requirement stays
        // in colour.
        if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(config, "lvl" + type))
        {
            bg.setGray(true);
        }
    }

    private Color getColor()
    {
        if (type == 1) return new Color32(62, 205, 34, 255);
        if (type == 2) return new Color32(32, 220, 222, 255);
        if (type == 3) return new Color32(236, 38, 234, 255);
        if (type == 4) return new Color32(234, 26, 26, 255);
        return Color.white;
    }

    private string transLvl(int lvl)
    {
        // Levels above 1000 split into thousands and remainder, so 2030 gives 2 and 30. Values up
        // to 1000 show the remainder plus the suffix.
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
