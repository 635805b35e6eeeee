/*
 * Draws one difficulty card for the "24000" dungeon, keyed by type 1-4, which the panel assigns
 * right after creating the card and before Start runs. Start shows the card's level requirement in
 * a type-specific colour and loads the image "FiveElement-<type>.jpg". When the image has loaded,
 * loadOver greys it out if the player is below that level.
 */
using UnityEngine;
using PureMVC.Core;

using AssemblyCSharp;

public class FiveElementsCell : MonoBehaviour
{
    private SimpleBg bg;

    private UILabel lblLvl;
    public int type;
    
	object config;

    void Start()
    {
		config = ConfigManager.getInstance().getMiniJson("fuben");
		
		config = JsonUtil.getMiniObject(config,"24000." + (24000 + (type - 1) * 10));
		
        // The 225x280 collider lets the panel's UIEventListener receive clicks on the card.
        gameObject.AddComponent<BoxCollider>().size = new Vector3(225, 280);
		
		// From here on config is the "24000" object, whose "lvl<type>" keys both the label and
		// loadOver read.
		config = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("fuben"), "24000");
		
        lblLvl = UICreate.createNormalLabel(base.gameObject, transLvl(JsonUtil.getInt(config, "lvl" + type)), 0, 0, 100, 30, 20);
        lblLvl.pivot = UIWidget.Pivot.Center;
        lblLvl.transform.localPosition = new Vector3(0, -93);
        lblLvl.color = getColor();
        bg = UICreate.createSimpleBg(base.gameObject, UrlManager.GetImagesPath("fubenList/FiveElement-" + type + ".jpg"), 0, 0, 0, 0);
        bg.loadOverFun = loadOver;
    }

    void loadOver(string str)
    {
        if (PlayerData.getInstance().data.lvl < JsonUtil.getInt(config, "lvl" + type))
        {
            bg.setGray(true);
        }
    }

    /// <summary>
    /// Types outside 1-4 fall back to white.
    /// </summary>
    Color getColor()
    {
        if (type == 1)
        {
            return new Color32(62, 205, 34, 255);
        }
        else if (type == 2)
        {
            return new Color32(32, 220, 222, 255);
        }
        else if (type == 3)
        {
            return new Color32(236, 38, 234, 255);
        }
        else if (type == 4)
        {
            return new Color32(234, 26, 26, 255);
        }
        return Color.white;
    }

    string getTypeName()
    {
        if (type == 1)
        {
            return "普通模式";
        }
        else if (type == 2)
        {
            return "困难模式";
        }
        else if (type == 3)
        {
            return "地狱模式";
        }
        else if (type == 4)
        {
            return "噩梦模式";
        }
        return "";
    }
	
	/// <summary>
	/// Levels above 1000 are split into lvl/1000 and lvl%1000 for format "100362"; for example,
	/// 2050 gives 2 and 50. Smaller levels show lvl%1000 plus suffix "100363".
	/// </summary>
	string transLvl(int lvl)
	{
		if(lvl>1000)
		{
		return string.Format(LanUtil.getValue("100362"),lvl/1000,lvl % 1000);
		}
		
		return (lvl % 1000)+LanUtil.getValue("100363");
	}
}
