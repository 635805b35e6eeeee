/*
 * Grid cell for one dungeon level, with a background, level label, three stars, a "passed" label,
 * a difficulty text sprite and a selection frame. Start builds every widget, so setData and setLvl
 * must run after it. setData drives the stars and the passed label. setLvl formats the level and
 * picks text sprites by the title field. onClick keeps one cell highlighted through the static
 * lastSelected field and fires onChange when the selection moves to a different cell.
 */
using UnityEngine;
using AssemblyCSharp;

public class FubenGradeInfoCell : MonoBehaviour {
    public UIEventListener.VoidDelegate onChange;
    public UIAtlas atlas;
    private UISprite bg;
    private UILabel lblType;
    private UILabel lblLvl;
    private UILabel lblPassed;
    private UISprite star1;
    private UISprite star2;
    private UISprite star3;
    private UISprite starBoard;
    private UISprite selectbg;
    /// <summary>
    /// Shared by every cell, so only one selection frame is shown at a time.
    /// </summary>
    public static FubenGradeInfoCell lastSelected = null;
    private UISprite is_pass;
    public string title="";    // 对应副本的标题
    private int level;

    void Start () {
		bg = UICreate.createUISprite(gameObject,"baseboard2", 0, 0, onClick, atlas);
		bg.SetDimensions(108,108);
        lblLvl = UICreate.createLabel(gameObject, "", 0, 0, 100, 30);
        lblLvl.pivot = UIWidget.Pivot.Center;
        lblLvl.color = new Color(1,1,1);
		lblLvl.gameObject.transform.localPosition = new Vector3(0, 0, 0);
		lblLvl.fontSize = 17;
        lblPassed = UICreate.createLabel(gameObject, "", -24, -22, 100, 30);
        lblPassed.color = new Color(1, 0, 0);
		lblPassed.gameObject.SetActive (false);
        lblLvl.effectStyle = UILabel.Effect.None;

        lblPassed.effectStyle = UILabel.Effect.None;
		star1 = UICreate.createUISprite(gameObject,"newstar",-30,-27, null, atlas);
		star1.SetDimensions(28,27);
		star2 = UICreate.createUISprite(gameObject,"newstar",0,-27, null, atlas);
		star2.SetDimensions(28,27);
        star3 = UICreate.createUISprite(gameObject, "newstar", 30, -27, null, atlas);
		star3.SetDimensions(28,27);
		starBoard = UICreate.createUISprite(gameObject,"3xing",-1, -29, null, atlas);
		star1.depth = starBoard.depth+1;
        star2.depth = starBoard.depth + 1;
        star3.depth = starBoard.depth + 1;
		is_pass= UICreate.createUISprite(gameObject,"nortxt1",0,29, null, atlas);
		selectbg = UICreate.createUISprite(gameObject, "cellSelect", 0, 0, null, null);
		selectbg.gameObject.SetActive(false);
		selectbg.SetDimensions(120,120);
		selectbg.depth = 5;
		selectbg.type = UIBasicSprite.Type.Sliced;
		selectbg.gameObject.SetActive (false);
	}
    
    /// <summary>
    /// A null record hides the cell. star_level turns on that many stars, so 2 shows star1 and
    /// star2. The red label shows while is_pass is 0.
    /// </summary>
    public void setData(Proto.ProtoScriptInfo obj)
    {
        if (obj == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        int over = obj.star_level;
        star1.gameObject.SetActive(over > 0);
        star2.gameObject.SetActive(over > 1);
        star3.gameObject.SetActive(over > 2);
        lblPassed.gameObject.SetActive(obj.is_pass == 0);

    }
    /// <summary>
    /// Returns a hex color by comparing title with four localized difficulty names. Any other title
    /// gets grey "c4c4c4".
    /// </summary>
    public string setColorLvl()
    {
        if (title.Equals(LanUtil.getValue("102375")))
        {
            return "3ecc22";
        }
        else if (title.Equals(LanUtil.getValue("102376")))
        {
            return "20dcde";
        }
        else if (title.Equals(LanUtil.getValue("102377")))
        {
            return "ec26ea";
        }
        else if (title.Equals(LanUtil.getValue("110528")))
        {
            return "ea1a1a";
        }else
            return "c4c4c4";
    }
    /// <summary>
    /// Splits lvl into thousands and remainder, so 2035 gives onelvl 2 and twolvl 35, while 45
    /// gives 0 and 45. A zero thousands part uses the single-number format.
    /// </summary>
    public void setLvl(int lvl)
    {
        level = lvl;
        int onelvl = lvl / 1000;
        int twolvl = lvl % 1000;
        // When the player's level reaches lvl, the colored formats and the "…2" sprites are used.
        // Otherwise the plain formats and the "…1" sprites are used.
        if (PlayerData.getInstance().data.lvl >= lvl)
        {
            if (onelvl == 0)
            {
                lblLvl.text = string.Format(LanUtil.getValue("110529"),setColorLvl(),twolvl);
            }
            else
            {
                lblLvl.text = string.Format(LanUtil.getValue("110530"), setColorLvl(),onelvl, twolvl);
            }
            if (title.Equals(LanUtil.getValue("102375")))
            {
                is_pass.spriteName = "nortxt2";
            }
            if (title.Equals(LanUtil.getValue("102376")))
            {
                is_pass.spriteName = "diftxt2";
            }
            if (title.Equals(LanUtil.getValue("102377")))
            {
                is_pass.spriteName = "helltxt2";
            }
            if (title.Equals(LanUtil.getValue("110528")))
            {
                is_pass.spriteName = "etxt2";
            }
        }
        else
        {
            if (onelvl == 0)
            {
                lblLvl.text = string.Format(LanUtil.getValue("110531"), twolvl);
            }
            else
            {
                lblLvl.text = string.Format(LanUtil.getValue("110532"), onelvl, twolvl);
            }
            if (title.Equals(LanUtil.getValue("102375")))
            {
                is_pass.spriteName = "nortxt1";
            }
            if (title.Equals(LanUtil.getValue("102376")))
            {
                is_pass.spriteName = "diftxt1";
            }
            if (title.Equals(LanUtil.getValue("102377")))
            {
                is_pass.spriteName = "helltxt1";
            }
            if (title.Equals(LanUtil.getValue("110528")))
            {
                is_pass.spriteName = "etxt1";
            }
        }
        
    }
    /// <summary>
    /// The cell is selected first. onChange fires only when a different cell was previously
    /// selected, not on the first selection or a repeat click. That call needs onChange to be
    /// assigned.
    /// </summary>
    public void onClick(GameObject g)
    {
        setSelected(true);
        if (lastSelected != this && lastSelected != null)
        {
            lastSelected.setSelected(false);
            onChange(gameObject);
        }

        lastSelected = this;

    }
    public void setSelected(bool s)
    {
        selectbg.gameObject.SetActive(s);
    }
    
}
