// The project's own head of the role on the main screen: portrait, level, name, VIP, health and mana, the contract's time and the blood pool.
using System;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Builds the head panel on a new child of the given parent and fills it once from PlayerData
/// through refreshData. After that, callers push changes in. updatePlayerHp and updatePlayerMp
/// write both the text and the PlayerInfoPrefab bars, while updateContract and GetBloodInfo set
/// only their own labels. The VIP and tip sprites are switched on and off by separate calls. A
/// click on the portrait sends notifications that show or hide the bottom bar.
/// </summary>
public class PlayerPanel
{
	//content 是对应的unity里的gameobject
	public GameObject content;

	//头像
	public Image headImage;

	private UISprite headBg;
	private UILabel lvLabel;
	private UILabel nameLabel;
	private UILabel hpLabel;
	private UILabel mpLabel;
	private UILabel contractLabel;
	private UILabel poolLabel;
	private VIPSprite vipSprite;
	private UISprite vipTips;
	private UISprite tips;
	private PlayerInfoPrefab playerInfo;

	public PlayerPanel (GameObject parent)
	{
		content = UICreate.createGameObject (parent, 0, 0, 0);
		content.name = "playerPanel";

		playerInfo = UICreate.create<PlayerInfoPrefab> (content, 0, 0, 0);
		playerInfo.gameObject.name = "playerInfo";
		playerInfo.transform.localPosition = new Vector3 (100, -62, 0.2f);
		playerInfo.SetMaxWidth (150, 130);

		headImage = UICreate.createImage (content, "", 42, -44, 80, 80);
		headImage.SetName ("headImage");
		// Depth -1 draws the portrait above its frame, headBg, at depth -2.
		headImage.setDepth (-1);
		headImage.onClick = onHeadClick;
		headImage.enable = true;

		headBg = UICreate.createUISprite (content, "headBg", 42, -44);
		headBg.name = "headBg";
		headBg.depth = -2;
		headBg.SetDimensions (84, 84);

		lvLabel = createLabel ("lvLabel", 88, -22, 18);
		nameLabel = createLabel ("nameLabel", 130, -22, 18);
		hpLabel = createLabel ("hpLabel", 100, -54, 14);
		mpLabel = createLabel ("mpLabel", 100, -70, 14);
		contractLabel = createLabel ("contractLabel", 10, -100, 14);
		poolLabel = createLabel ("poolLabel", 100, -86, 14);

		vipSprite = UICreate.CreateVIPSprite (content, 0, 250, -22);
		vipSprite.name = "vip";
		vipTips = UICreate.createUISprite (content, "tips", 270, -10);
		vipTips.name = "vipTips";
		// Both tip sprites start hidden until ShowVIPTips or ShowTips turns them on.
		vipTips.gameObject.SetActive (false);
		tips = UICreate.createUISprite (content, "tips", 70, -10);
		tips.name = "tips";
		tips.gameObject.SetActive (false);

		// When PlayerData has no data yet, refreshData returns early and the labels stay empty
		// until it is called again.
		refreshData ();
	}

	private UILabel createLabel (string name, int x, int y, int fontSize)
	{
		// The size 20 given here is replaced by fontSize below. The left pivot makes the text grow
		// rightward from x.
		UILabel label = UICreate.createLabel (content, "", 0, 0, 100, 30, 20);
		label.name = name;
		label.fontSize = fontSize;
		label.pivot = UIWidget.Pivot.Left;
		label.transform.localPosition = new Vector3 (x, y, -1);
		return label;
	}

	// a click on the portrait opens or closes the bottom bar (ExpPanel: role, pack, equipment, ...),
	// as the guides that point at the portrait and then at the bar's icons expect
	private void onHeadClick (GameObject go)
	{
		// Clicks are ignored while the main screen's icons are hidden.
		if (!MainPanel.isShowIconState)
			return;
		// The bottom notification always receives the opposite of the panel's new state: hiding
		// the panel sends true, and showing it sends false.
		if (ExpPanel.isShow) {
			AppFacade.getInstance ().SendNotification ("hideExpPanel");
			AppFacade.getInstance ().SendNotification ("hideOrShowBottom", true);
		} else {
			AppFacade.getInstance ().SendNotification ("showExpPanel", 10);
			AppFacade.getInstance ().SendNotification ("hideOrShowBottom", false);
		}
	}

	public void setLocation (int x, int y, int z = 0)
	{
		content.transform.localPosition = new Vector3 (x, y, z);
	}

	public void setVisible (bool isVisible)
	{
		content.SetActive (isVisible);
	}

	/// <summary>
	/// Does the same as setVisible: shows or hides the whole panel.
	/// </summary>
	public void showEverything (bool isShow)
	{
		content.SetActive (isShow);
	}

	public void refreshData ()
	{
		RoleData data = PlayerData.getInstance ().data;
		if (data == null)
			return;
		// The path comes from the career; career 2 gives "icon/headIcon/u2_s.png".
		headImage.Url = UrlManager.GetImagesPath ("icon/headIcon/u" + data.career + "_s.png");
		lvLabel.text = PlayerInfoUtil.ChangeLvl (data.lvl);
		nameLabel.text = data.nickname;
		updatePlayerHp ();
		// Mana is passed in, while health is read inside updatePlayerHp.
		updatePlayerMp (data.mp);
		changeVIPtype (data.vipType);
	}

	public void updatePlayerHp ()
	{
		RoleData data = PlayerData.getInstance ().data;
		hpLabel.text = data.hp + "/" + data.maxHp;
		playerInfo.setValue (data.hp, data.maxHp);
	}

	public void updatePlayerMp (int mp)
	{
		RoleData data = PlayerData.getInstance ().data;
		// The current value comes from the argument, but the maximum is always read from
		// PlayerData.
		mpLabel.text = mp + "/" + data.maxMp;
		playerInfo.SetEnergy (mp, data.maxMp);
	}

	public void upgradeVIPType ()
	{
		changeVIPtype (PlayerData.getInstance ().data.vipType);
	}

	public void changeVIPtype (int vipType)
	{
		vipSprite.SetType (vipType);
	}

	public void showVip (bool show)
	{
		vipSprite.gameObject.SetActive (show);
	}

	public void ShowVIPTips (bool show)
	{
		vipTips.gameObject.SetActive (show);
	}

	public void ShowTips (bool show)
	{
		tips.gameObject.SetActive (show);
	}

	/// <summary>
	/// Seconds left of the contract; none shown when they are over.
	/// </summary>
	public void updateContract (int leftTick)
	{
		// For example, 3725 seconds shows as "01:02:05", and 90005 shows as "1.01:00:05". Zero or
		// a negative count clears the label.
		contractLabel.text = leftTick > 0 ? TimeSpan.FromSeconds (leftTick).ToString () : "";
	}

	public void GetBloodInfo (BloodPoolData data)
	{
		poolLabel.text = data.currentHp + "/" + data.MaxHp;
	}

	/// <summary>
	/// Medicine was used: the health shown follows.
	/// </summary>
	public void UseMedicine ()
	{
		// Health is read again from PlayerData, so PlayerData must already hold the new value
		// before this call.
		updatePlayerHp ();
	}
}
