/*
 * Builds and drives the top bar for a two-player ladder fight: a portrait, name, division label,
 * health and mana bars with numeric text for each side, and a shared countdown in the middle.
 * Start creates all widgets under a scaled container and, if fight info is already available in
 * SpanLadderUtil, fills them through setData. setData schedules startTick four seconds later,
 * which starts a once-per-second countdown from the fight's total tick count. updateData pulls the
 * latest player stats from SpanLadderUtil into the bars and labels and stops the countdown once
 * either side's blood reaches zero. dispose releases the sprites, the atlas resources and the
 * container.
 */
using System;
using Proto;
using UnityEngine;
using AssemblyCSharp;

public class SpanLadderFightPanel : MonoBehaviour
{

	public int WIDTH = 960;
	/// <summary>
	/// Last position given to setLocation; Start places the container at fightingY, so a value set
	/// before Start still takes effect.
	/// </summary>
	public int fightingX = 0;
	public int fightingY = 0;

	private GameObject content; 
	private UIAtlasSimpleBg headImage;
	private UILabel nameLabel;
	private UILabel lvLabel;
	private UILabel lvLabel2;
	private UIAtlasUIFilledSprite manaBar;
	private UIAtlasUIFilledSprite hpBar;
	private UILabel hp1;
	private UILabel hp2;	
	private UILabel mp1;
	private UILabel mp2;
	private UIAtlasSimpleBg headImage2;
	private UILabel nameLabel2;
	private UIAtlasUIFilledSprite manaBar1;
	private UIAtlasUIFilledSprite hpBar1;
	private Proto80102003 playersData;
	private Proto80102002 fightData;
	private UIAtlasSimpleBg bg;
	private UIAtlasSimpleBg topBg;
	private UIAtlasSimpleBg titleBg;
	
    /// <summary>
    /// Start uses this as the container's initial active state, and setVisible keeps it in step.
    /// </summary>
    public bool _show = false;
	
	NumberImage countdown;
	private GameObject myContent;

	/// <summary>
	/// Seconds left on the countdown; countDown decrements it and setText draws it.
	/// </summary>
	private int time = 0;

	void Start()
	{
		GameObject panelContainer = DataUtils.getMainPanelGo;
		content = new GameObject();
		content.name = "SpanLadderFightPanel";
		content.layer = panelContainer.layer;
		content.transform.parent = panelContainer.transform;
		
		// Scales the container by the full screen width over 1136, so a 1136-wide screen gives a
		// scale of 1.
		float scaleNum = GlobalVar.fullScreenWidth/1136;
		content.transform.localScale = new Vector3(scaleNum,scaleNum,1);
		
		content.transform.localPosition = new Vector3(0,fightingY,0);
		// The container stays hidden unless setVisible(true) ran before Start.
		content.gameObject.SetActive(_show);
		
		myContent = UICreate.createGameObject(content, 0, 0, 0);
		// Shifting the inner container left by 480, half of 960, lets the widgets below use x from
		// about 0 to 960 while staying centered on the container.
		myContent.transform.localPosition = new Vector3(-480,0,0);
		myContent.transform.localScale = new Vector3(1,1,1);
		myContent.transform.localEulerAngles = new Vector3(0, 0, 0);
		
		// Each widget is created only while its field is still null.
		if(titleBg == null)
		{
			titleBg  = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("spanLadder", "CountdownBg", "uiatlas"), 397, -255, 1, 1, 0);
			titleBg.setLocation(480,-44,0.2f);
			titleBg.setDepth(0);
		}
//P1 hp mp
		if(hp1 == null)
		{
			hp1 = UICreate.createLabel(myContent,"", 0, 0, 100, 30, 20);
			hp1.depth = 5;
			hp1.name = "persent1";
			hp1.pivot = UIWidget.Pivot.Center;
			hp1.transform.localPosition = new Vector3(125,-20,0);
			hp1.text = "";
			hp1.effectStyle = UILabel.Effect.None;
			hp1.fontSize = 17;
		}
		if(hp2 == null)
		{
			hp2 = UICreate.createLabel(myContent,"", 0, 0, 100, 30, 20);
			hp2.depth = 5;
			hp2.name = "persent2";
			hp2.pivot = UIWidget.Pivot.Center;
			hp2.transform.localPosition = new Vector3(830,-20,0);
			hp2.text = "";
			hp2.effectStyle = UILabel.Effect.None;
			hp2.fontSize = 17;
		}
		// Mana text sits 15 units below the health text on each side.
		mp1 = UICreate.createLabel(myContent,"", 0, 0, 100, 30, 20);
		mp1.depth = 5;
		mp1.name = "persent2";
		mp1.pivot = UIWidget.Pivot.Center;
		mp1.transform.localPosition = new Vector3(125,-35,0);
		mp1.text = "";
		mp1.effectStyle = UILabel.Effect.None;
		mp1.fontSize = 17;
		mp2 = UICreate.createLabel(myContent,"", 0, 0, 100, 30, 20);
		mp2.depth = 5;
		mp2.name = "persent2";
		mp2.pivot = UIWidget.Pivot.Center;
		mp2.transform.localPosition = new Vector3(830,-35,0);
		mp2.text = "";
		mp2.effectStyle = UILabel.Effect.None;
		mp2.fontSize = 17;

		if(headImage == null)
		{
			headImage = UICreate.createUIAtlasSimpleBg(myContent, "", -33, -38, 65, 65);
			headImage.setLocation(-40, -45, 0);
			headImage.name = "P1HeadImage";
			headImage.setDepth(1);
			
		}
		if(nameLabel == null)
		{
			nameLabel = UICreate.createLabel(myContent, "", 0, 0, 100, 30, 20);
			nameLabel.depth = 1;
			nameLabel.name = "P1nameLabel";
			nameLabel.pivot = UIWidget.Pivot.Left;
			nameLabel.transform.localPosition = new Vector3(10,-54,0);
			nameLabel.text = "";
			nameLabel.effectStyle = UILabel.Effect.None;
			
		}
		if(lvLabel == null)
		{
			lvLabel = UICreate.createLabel(myContent, "", 0, 0, 100, 30, 20);
			lvLabel.depth = 1;
			lvLabel.name = "lvLabel1";
			lvLabel.pivot = UIWidget.Pivot.Left;
            lvLabel.transform.localPosition = new Vector3(120, -54, 0);
			lvLabel.text = "";
			lvLabel.effectStyle = UILabel.Effect.None;
			
		}

		if(manaBar == null)
		{
			manaBar = UICreate.createUIAtlasUIFilledSprite(myContent, UrlManager.ModuleAtlasPath("spanLadder", "mana_bar", "uiatlas"), 88, -251, 316, 17);
			manaBar.name = "P1hpBar";
			manaBar.setSize(252,12);
			manaBar.setLocation(126,-34,0);
			manaBar.setFillDirection(UISprite.FillDirection.Horizontal);
			manaBar.setDepth(1);
			
		}

		if(hpBar == null)
		{
			hpBar = UICreate.createUIAtlasUIFilledSprite(myContent, UrlManager.ModuleAtlasPath("spanLadder", "health_bar", "uiatlas"), 88, -251, 316, 17);
			hpBar.name = "P1mpBar";
			hpBar.setSize(258,14);
			hpBar.setLocation(127,-17,0);
			hpBar.setFillDirection(UISprite.FillDirection.Horizontal);
			hpBar.setDepth(1);
			
		}

		if(countdown == null)
		{
			// Countdown digits sit between the two sides, and setText nudges their x as the number
			// of digits changes.
			countdown = UICreate.create<NumberImage>(myContent, 471, -35, 0);
			countdown.prefix = "cd";
			countdown.setNum(0,"");
			countdown.numWidth = 25;
			countdown.gameObject.transform.localPosition = new Vector3(455,-43);
		}


		//P2
		if(headImage2 == null)
		{
			// P2's widgets mirror P1's: right-pivoted labels, and bars placed near x 830 instead
			// of 126.
			headImage2 = UICreate.createUIAtlasSimpleBg(myContent, "", 998, -38, 65, 65);
			headImage2.setLocation(1000, -45, 0);
			headImage2.name = "P2HeadImage";
			headImage2.setDepth(1);
			
		}

		if(nameLabel2 == null)
		{
			nameLabel2 = UICreate.createLabel(myContent, "", 0, 0, 100, 30, 20);
			nameLabel2.depth = 1;
			nameLabel2.name = "P2nameLabel";
			nameLabel2.pivot = UIWidget.Pivot.Right;
			nameLabel2.transform.localPosition = new Vector3(820,-54,0);
			nameLabel2.text = "";
			nameLabel2.effectStyle = UILabel.Effect.None;
			
		}

		if(lvLabel2 == null)
		{
			lvLabel2 = UICreate.createLabel(myContent, "", 0, 0, 100, 30, 20);
			lvLabel2.depth = 1;
			lvLabel2.name = "lvLabel2";
			lvLabel2.pivot = UIWidget.Pivot.Right;
            lvLabel2.transform.localPosition = new Vector3(950, -54, 0);
			lvLabel2.text = "";
			lvLabel2.effectStyle = UILabel.Effect.None;
			
		}
		if(manaBar1 == null)
		{
			manaBar1 = UICreate.createUIAtlasUIFilledSprite(myContent, UrlManager.ModuleAtlasPath("spanLadder", "mana_bar1", "uiatlas"), 88, -251, 316, 17);
			manaBar1.name = "P2hpBar";
			manaBar1.setSize(252,12);
			manaBar1.setLocation(835,-34,0);
			// The inverted fill makes P2's bars mirror P1's by filling from the opposite end.
			manaBar1.setInvertFill(true);
			manaBar1.setFillDirection(UISprite.FillDirection.Horizontal);
			manaBar1.setDepth(1);
			
		}
		
		if(hpBar1 == null)
		{
			hpBar1 = UICreate.createUIAtlasUIFilledSprite(myContent, UrlManager.ModuleAtlasPath("spanLadder", "health_bar1", "uiatlas"), 88, -251, 316, 17);
			hpBar1.name = "P2mpBar";
			hpBar1.setSize(258,14);
			hpBar1.setLocation(833,-17,0);
			hpBar1.setInvertFill(true);
			hpBar1.setFillDirection(UISprite.FillDirection.Horizontal);
			hpBar1.setDepth(1);
			
		}

		if(topBg == null)
		{
			topBg  = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("spanLadder", "proBgTop", "uiatlas"), 397, -255, 960, 80);
			topBg.setLocation(480,-45, 0);
			topBg.setDepth(0);
			// The sliced type lets the background stretch to 1110 by 71 without scaling its
			// borders.
			topBg.type=UIBasicSprite.Type.Sliced;
			topBg.SetDimensions(1110,71);
		}

		// Fills the widgets right away only when fight info arrived before Start and
		// FuBenUtil.isSpanLadderFuBen(0) holds; otherwise setData must be called later.
		if(SpanLadderUtil.fightInfoData != null && FuBenUtil.isSpanLadderFuBen(0))
        {
			setData();
        }
    }

    /// <summary>
    /// Restarts the countdown from sec. A positive value is shown at once and starts a repeating
    /// one-second countDown unless one is already running, in which case that timer just continues
    /// from the new value. Zero or a negative value only sets time, so a running timer shows it and
    /// stops on its next tick.
    /// </summary>
    public void setCountDown(int sec)
    {
		time = sec;
		if(time>0)
			setText(time);
		if (time > 0)
		{
			if (!IsInvoking("countDown"))
			{
				InvokeRepeating("countDown", 1f, 1f);
			}

		}
    }

    /// <summary>
    /// Each tick decrements a positive time, otherwise cancels itself, and always redraws. Starting
    /// from 3, the display reads 3, 2, 1, 0, and the tick after reaching 0 stops the timer and
    /// redraws 0.
    /// </summary>
    private void countDown()
    {
		if (time <= 0)
		{
			stopCountDown();
		}
		else
		{
			time--;
		}
		
		setText(time);

	}

    private void stopCountDown()
    {
		CancelInvoke("countDown");
    }



	/// <summary>
	/// Shows num on the countdown digits and shifts x so they stay centered: 10 to 99 go to 468,
	/// values below 10 go to 470, and values above 99 keep the previous position.
	/// </summary>
	public void setText(int num)
	{
		
		if (countdown != null)
		{
			
			if (num <= 99 && num >= 10)
			{
				countdown.setLocation(468, -43, 0);
			}
			else if (num <= 10)
			{
				countdown.setLocation(470, -43, 0);
			}
			
			countdown.setNum(num, "");
			
		}
		
		
		
	}

	/// <summary>
	/// Copies fight info from SpanLadderUtil into the panel: names, division text, career
	/// portraits, and full bars. The countdown is scheduled before the widget check, so it still
	/// starts when this runs before Start has built the labels; Start then calls setData again if
	/// the fight info is still set.
	/// </summary>
	public void setData()
	{
		fightData = SpanLadderUtil.fightInfoData;
		if (fightData == null)
			return;
		
		Invoke("startTick", 4.0f);
		
		if (nameLabel == null)
			return;
		
		// Index 0 is the left side and index 1 the right, so role_info must hold at least two
		// entries.
		ProtoladderRole role1 = fightData.role_info[0];
		ProtoladderRole role2 = fightData.role_info[1];
		nameLabel.text = role1.role_name;
		nameLabel2.text = role2.role_name;
		manaBar.setFillAmount(1);
		manaBar1.setFillAmount(1);
		hpBar.setFillAmount(1);
		hpBar1.setFillAmount(1);
		
		lvLabel.text = SpanLadderUtil.getDivision(role1.lvl, role1.sub_lvl);
		lvLabel2.text = SpanLadderUtil.getDivision(role2.lvl, role2.sub_lvl);
        // Portraits come from the factionfighting atlas, keyed by career, with a left_ variant and
        // a right_ variant for the two sides.
        headImage.Url =UrlManager.ModuleAtlasPath("factionfighting", string.Format("left_{0}", role1.carrer), "uiatlas");
        headImage2.Url =UrlManager.ModuleAtlasPath("factionfighting", string.Format("right_{0}", role2.carrer), "uiatlas");
    }
    /// <summary>
    /// Runs from the delayed Invoke in setData, which returns before scheduling when fightData is
    /// null.
    /// </summary>
    void startTick()
    {
		setCountDown(fightData.total_tick);
    }
	/// <summary>
	/// Splits a level into thousands and a remainder: 5 gives LV:5, while 2005 passes 2 and 5 to
	/// localized string 110300.
	/// </summary>
	public string ChangeLevel(int lvl)
	{
		int temp = lvl / 1000;
		int name = lvl % 1000;
		if (temp == 0)
		{
			return string.Format("LV:{0}", name.ToString());
		}
		else
		{
			return string.Format(LanUtil.getValue(110300), temp, name);
		}
	}

	/// <summary>
	/// Health totals at or below zero count as 1 so the fill ratio never divides by zero; for
	/// example, 500 of 2000 fills a quarter of the bar. Mana fill is magic over total magic. When
	/// either side's blood is exactly 0, the countdown stops and the last number stays on screen.
	/// </summary>
	public void updateData()
	{

		playersData = SpanLadderUtil.fightPlayersData;
		if (playersData == null)
        {
			return;
        }
		
		int tempHealth1 = (playersData.first_total_blood <= 0 ? 1 : playersData.first_total_blood);
		int tempHealth2 = (playersData.second_total_blood <= 0 ? 1 : playersData.second_total_blood);
		
		// Returns without changes if Start has not built the bars yet.
		if (hpBar == null || hpBar1 == null)
			return;

		hpBar.setFillAmount(playersData.first_blood/(float)tempHealth1);
		hpBar1.setFillAmount(playersData.second_blood/(float)tempHealth2);
		
		//MP
		if (manaBar == null || manaBar1 == null)
			return;

		manaBar.setFillAmount(playersData.first_magic/(float)playersData.first_total_magic);
		manaBar1.setFillAmount(playersData.second_magic/(float)playersData.second_total_magic);

		hp1.text = playersData.first_blood+ "/" + playersData.first_total_blood;
		hp2.text = playersData.second_blood+ "/" + playersData.second_total_blood;
		mp1.text = playersData.first_magic + "/" + playersData.first_total_magic;
		mp2.text = playersData.second_magic + "/" + playersData.second_total_magic;
        if (playersData.first_blood == 0 || playersData.second_blood == 0)
        {
            stopCountDown();
        }

	}

	/// <summary>
	/// Turns hp over maxHp into a whole percentage clamped to 1 to 100, except that zero hp reads
	/// 0%. For example, 3 of 1000 truncates to 0 and is raised to 1%, and 1200 of 1000 is capped at
	/// 100%.
	/// </summary>
	public string ShowPersent(float hp, float maxHp)
	{
		int persent = (int)(hp / maxHp * 100);
		persent = (persent < 1)?1:persent;
		persent = (persent > 100)?100:persent;

		return ((hp == 0 ? "0" : persent.ToString()) +"%");
	}

	public void setLocation(int x, int y, int z = 0)
	{
		if (content != null)
			content.gameObject.transform.localPosition = new Vector3(x, y, z);

		fightingX = x;
		fightingY = y;
	}


	/// <summary>
	/// Shows or hides the container and stores the flag for Start. Either way the countdown is
	/// cancelled and reset to 0, so showing the panel again needs a new setCountDown or setData.
	/// </summary>
	public void setVisible(bool isVisible)
	{
		if (content != null)
		{
			content.gameObject.SetActive(isVisible);
		}
		
		this._show = isVisible;
		
        CancelInvoke("countDown");
        setText(0);

	}
	/// <summary>
	/// Cleans the sprite widgets, drops the two module atlases from LoadManager and destroys the
	/// container. The labels and countdown digits are destroyed with it as its children.
	/// </summary>
	public void dispose()
	{
		if (headImage != null)
		{
			headImage.Clean();
			headImage = null;
		}
		
		if (headImage2 != null)
		{
			headImage2.Clean();
			headImage2 = null;
		}
		
		if (bg != null)
		{
			bg.Clean();
			bg = null;
		}
		
		if (titleBg != null)
		{
			titleBg.Clean();
			titleBg = null;
		}
		if (manaBar != null)
		{
			manaBar.Clean();
			manaBar = null;
		}
		if (hpBar != null)
		{
			hpBar.Clean();
			hpBar = null;
		}
		if (manaBar1 != null)
		{
			manaBar1.Clean();
			manaBar1 = null;
		}
		if (hpBar1 != null)
		{
			hpBar1.Clean();
			hpBar1 = null;
		}
		if (topBg != null)
		{
			topBg.Clean();
			topBg = null;
		}

		LoadManager.getInstance().removeResource(UrlManager.ModelPath("factionfighting", "uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("spanLadder", "uiatlas"));
		UnityEngine.Object.Destroy(content);
	}


}
