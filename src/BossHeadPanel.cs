/*
 * Shows the current boss's head icon, health bar and buff icons, and reacts to boss skill
 * messages. refreshData stores the target, sets the head icon, passes AnData to the
 * BossInfoPrefabs component on a child object, and redraws the buffs from BossBuffControl's list
 * for that role id. setHpData then uses the health value to drive visibility and the killer info
 * panels. Buff images are cached by buff id and named "buff_<slot>", and a click reads the slot
 * back from that name to pick the entry in the same list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
public class BossHeadPanel
{
	public GameObject content;
	private Image headImage;
	/// <summary>
	/// Child object that carries BossInfoPrefabs; the component is fetched lazily into
	/// playerInfoScript.
	/// </summary>
	public GameObject NPCinfoPrefabs;
	private BossInfoPrefabs playerInfoScript;
	/// <summary>
	/// Target set by refreshData. RefreshBuffImage and onHeadImageClick read its roleId, so it must
	/// be set before they run.
	/// </summary>
	private ThingData _data;
	public static BossHeadPanel instance;
	private Dictionary<string, object> config;
	private GameObject buffContain;
	/// <summary>
	/// Buff image for each buff id. Entries are never removed; images for buffs missing from the
	/// current list are only hidden.
	/// </summary>
	private Dictionary<int, Image> imageDic = new Dictionary<int, Image>();
	public BossHeadPanel(GameObject parent)
	{
		BossHeadPanel.instance = this;
		this.content = UICreate.createGameObject(parent, 0f, 0f, 0f);
		this.content.name = "bossHeadPanel";
		this.content.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		if (this.NPCinfoPrefabs == null)
		{
			this.NPCinfoPrefabs = new GameObject("bossInfo");
			this.NPCinfoPrefabs.AddComponent<BossInfoPrefabs>();
			this.NPCinfoPrefabs.transform.parent = this.content.transform;
			this.NPCinfoPrefabs.transform.localPosition = new Vector3(-16f, 5.6f, 0f);
			this.NPCinfoPrefabs.transform.localScale = Vector3.one;
		}
		if (this.headImage == null)
		{
			// The head icon sits at the left at depth 10 and takes its size from its picture.
			this.headImage = UICreate.createImage(this.content, "", -152, 3, 50, 50);
			this.headImage.autoSize = true;
			this.headImage.enable = true;
			this.headImage.setDepth(10);
		}
	}
	public void refreshData(ThingData data)
	{
		// Null, ScData and UsData targets are ignored and leave the previous target and display in
		// place.
		if (data == null || data is ScData || data is UsData)
		{
			return;
		}
		this._data = data;
		this.headImage.Url = UrlManager.GetImagesPath("icon/headIcon/" + data.headSrc + ".png");
		// Only AnData feeds the health and info component; other target types get just the head
		// icon and buffs.
		if (data is AnData)
		{
			if (this.playerInfoScript == null)
			{
				this.playerInfoScript = this.NPCinfoPrefabs.GetComponent<BossInfoPrefabs>();
			}
			this.playerInfoScript.setData(data as AnData);
		}
		this.RefreshBuffImage();
		// In faction-versus mode the panel is hidden right after the refresh.
		if (FuBenUtil.isFactionVS())
		{
			this.setVisible(false);
		}
	}
	private Dictionary<string, object> getConfig()
	{
		if (this.config == null)
		{
			this.config = ConfigManager.getInstance().getMiniJson("buff");
		}
		return this.config;
	}
	/// <summary>
	/// Slot i sits at x = -97 + 50 * i, y = -61, so slot 0 is at -97 and slot 2 at 3. The image is
	/// named buff_i so that a click can be mapped back to the list.
	/// </summary>
	private Image addImage(int buffId, int i)
	{
		string picFile = JsonUtil.getString(this.getConfig(), LanUtil.StringProfile(new string[] { buffId.ToString(), ".pic" })) + ".png";
		string url = UrlManager.GetImagesPath(LanUtil.StringProfile(new string[] { "buff/", picFile }));
		Image image = UICreate.createImage(this.buffContain, url, 0, 0, 40, 40);
		image.setLocation(-97 + i * 50, -61f, 0f);
		image.SetName("buff_" + i.ToString());
		image.onClick = new UIEventListener.VoidDelegate(this.onHeadImageClick);
		image.enable = true;
		return image;
	}
	/// <summary>
	/// Hides all cached images, then shows one for each entry in the target's buff list, moving and
	/// renaming reused images to their new slot. A role with no list leaves every image hidden.
	/// With a duplicate buff id, the image ends at the later slot.
	/// </summary>
	public void RefreshBuffImage()
	{
		if (this.buffContain == null)
		{
			this.buffContain = UICreate.createGameObject(this.content, 0f, 0f, 0f);
			this.buffContain.name = "buffContain";
		}
		using (Dictionary<int, Image>.ValueCollection.Enumerator enumerator = this.imageDic.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Image image = enumerator.Current;
				image.gameObject.SetActive(false);
			}
		}
		Dictionary<long, List<BossBuffVO>> bossBuffDic = BossBuffControl.Instance.BossBuffDic;
		if (bossBuffDic.ContainsKey(this._data.roleId))
		{
			List<BossBuffVO> buffs = bossBuffDic[this._data.roleId];
			for (int i = 0; i < buffs.Count; i++)
			{
				Image image;
				if (this.imageDic.ContainsKey(buffs[i].buff))
				{
					image = this.imageDic[buffs[i].buff];
					image.gameObject.SetActive(true);
					image.setLocation(-97 + i * 50, -61f, 0f);
					image.SetName("buff_" + i.ToString());
				}
				else
				{
					image = this.addImage(buffs[i].buff, i);
					this.imageDic.Add(buffs[i].buff, image);
				}
			}
		}
	}
	/// <summary>
	/// Takes the number after the underscore, so buff_2 gives 2. That number indexes the list as it
	/// is now, so it matches the icon only while the list is unchanged since the last
	/// RefreshBuffImage.
	/// </summary>
	private void onHeadImageClick(GameObject go)
	{
		Dictionary<long, List<BossBuffVO>> bossBuffDic = BossBuffControl.Instance.BossBuffDic;
		List<BossBuffVO> buffs = bossBuffDic[this._data.roleId];
		int slotIndex = Convert.ToInt32(go.name.Split(new char[]
		{
			'_'
		})[1]);
		BossBuffVO bossBuffVO = buffs[slotIndex];
		IntroduceWindow.getInstance(JsonUtil.getString(this.getConfig(), bossBuffVO.buff + ".tip"), bossBuffVO.check_tick).show();
	}
	/// <summary>
	/// The first health update on a hidden panel shows it again. In Shushan mode the boss's killer
	/// goes to ShuShanInfoPanel, or into its static killerID when no panel exists yet.
	/// </summary>
	public void setHpData(int hp)
	{
		if (!this.content.gameObject.activeSelf)
		{
			this.setVisible(true);
			if (FuBenUtil.isShushan() && this._data != null)
			{
				if (ShuShanInfoPanel.instance != null)
				{
					ShuShanInfoPanel.instance.updateBossKillerInfoByBossID(this._data.roleId);
				}
				else
				{
					ShuShanInfoPanel.killerID = ShuShanUtil.GetKillerID(this._data.roleId);
				}
			}
		}
		// BossScenePanel gets the boss id on every update, and gets 0 once health reaches zero,
		// when the panel is hidden again.
		if (this._data != null)
		{
			if (BossScenePanel.instance != null)
			{
				BossScenePanel.instance.updateBossKillerInfoByBossID(this._data.roleId);
			}
		}
		if (this.playerInfoScript == null)
		{
			this.playerInfoScript = this.NPCinfoPrefabs.GetComponent<BossInfoPrefabs>();
		}
		this.playerInfoScript.setCurrentBlood(hp);
		if (hp <= 0)
		{
			if (BossScenePanel.instance != null)
			{
				BossScenePanel.instance.updateBossKillerInfoByBossID(0L);
			}
			this.setVisible(false);
		}
	}
	/// <summary>
	/// A message starts the skill bar with 3 and the message's guide_tick_sec in Zhenmo instances,
	/// or 0 elsewhere. A null message shows the alert and stops the mask and bar if they exist.
	/// </summary>
	public void showSkillBar(Proto.Proto80400213 msg)
	{
		if (msg != null)
		{
			if (FuBenUtil.isZhenMoFuben(0))
			{
				BossSkillBar.getInstance().start(3, msg.guide_tick_sec);
			}
			else
			{
				BossSkillBar.getInstance().start(3, 0);
			}
		}
		else
		{
			ImageAlert.show("duaduan", 150);
			if (BossSkillMask.instance != null)
			{
				BossSkillMask.instance.over();
			}
			if (BossSkillBar.instance != null)
			{
				BossSkillBar.instance.stop();
			}
		}
	}
	public void setLocation(int x, int y, int z = 0)
	{
		this.content.gameObject.transform.localPosition = new Vector3(x, y, z);
	}
	public void setVisible(bool isVisible)
	{
		// This test uses Unity's object check, so a destroyed container is skipped.
		if (this.content)
		{
			this.content.gameObject.SetActive(isVisible);
			// Only AnData carries hideName; other types never hide the panel here. A
			// hidden name keeps the panel inactive even when asked to show.
			if (this._data is AnData && (this._data as AnData).hideName)
			{
				this.content.gameObject.SetActive(false);
			}
		}
	}
}
