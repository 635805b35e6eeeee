/*
 * Builds a ball-selection view from five pairs of atlas sprites and tracks the chosen ball in
 * currentIndex. Every change of currentIndex sends "sSacrificeBallInfoReq" with the new index,
 * which SacrificeCommand routes to the proxy's ball-info request. Clicks and the left/right
 * handlers also send "lSacrificeShowUIEffect" with the ball's effect key. A separate avatar-list
 * layout shows scaled avatars and hides the one for the current index. CreateSubviews must run
 * before getTargetLocation or the click handlers, since they dereference the sprites it creates.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class SacrificeBallPanel : MonoBehaviour
{
	/// <summary>
	/// Four (x, y) slot positions stored flat: slot n reads elements 2n and 2n+1, so slot 0 is
	/// (340, -90) and slot 3 is (768, -285).
	/// </summary>
	private float[] positionArray = new float[]
	{
		340f,
		-90f,
		670f,
		-90f,
		243f,
		-285f,
		768f,
		-285f
	};

	private const int AvatarCount = 5;

	private UnityEngine.Vector3 CenterPosition = new UnityEngine.Vector3(410f, -133f, 0f);

	private const int WidthOfSprite = 138;

	private const int BaseDepth = 5;

	private const float TweenDuration = 0.3f;

	private UIAtlasSimpleBg fireSpirit1;

	private UIAtlasSimpleBg fireSpirit2;

	private UIAtlasSimpleBg iceSpirit1;

	private UIAtlasSimpleBg iceSpirit2;

	private UIAtlasSimpleBg waterSoul1;

	private UIAtlasSimpleBg waterSoul2;

	private UIAtlasSimpleBg andrew1;

	private UIAtlasSimpleBg andrew2;

	private UIAtlasSimpleBg thunderSoul1;

	private UIAtlasSimpleBg thunderSoul2;

	private List<GameObject> arrList;

	private GameObject smokeGO;

	/// <summary>
	/// -1 means no ball is chosen yet. The first assignment of 0 in CreateSubviews therefore still
	/// counts as a change and fires the info request, and getTargetLocation returns Vector3.zero
	/// while it is -1.
	/// </summary>
	private int _currentIndex = -1;

	private UIAtlasSimpleBg tempSprite;

	private UIAtlasSimpleBg temp;

	public void CreateSubviews()
	{
		// Each ball has two sprites at nearby positions; the first of each pair is the one whose
		// art switches between its 01 and 02 frames. Fire starts on its 01 frame and the others on
		// 02, matching the selection of index 0 below.
		this.fireSpirit1 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "firespirit01", "uiatlas"), 496f, -141f, 1, 1, 0f);
		this.fireSpirit2 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "firespirit", "uiatlas"), 501f, -245f, 1, 1, 0f);
		this.iceSpirit1 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "icespirit02", "uiatlas"), 698f, -170f, 1, 1, 0f);
		this.iceSpirit2 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "icespirit", "uiatlas"), 702f, -240f, 1, 1, 0f);
		this.waterSoul1 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "watersoul02", "uiatlas"), 617f, -309f, 1, 1, 0f);
		this.waterSoul2 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "watersoul", "uiatlas"), 620f, -380f, 1, 1, 0f);
		this.andrew1 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "andrew02", "uiatlas"), 379f, -310f, 1, 1, 0f);
		this.andrew2 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "andrew", "uiatlas"), 382f, -379f, 1, 1, 0f);
		this.thunderSoul1 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "thundersoul02", "uiatlas"), 298f, -170f, 1, 1, 0f);
		this.thunderSoul2 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", "thundersoul", "uiatlas"), 303f, -240f, 1, 1, 0f);
		this.fireSpirit1.setDepth(1);
		this.fireSpirit2.setDepth(1);
		this.iceSpirit1.setDepth(1);
		this.iceSpirit2.setDepth(1);
		this.waterSoul1.setDepth(1);
		this.waterSoul2.setDepth(1);
		this.andrew1.setDepth(1);
		this.andrew2.setDepth(1);
		this.thunderSoul1.setDepth(1);
		this.thunderSoul2.setDepth(1);
		// Only the first sprite of each pair gets a collider and click handler, so the second
		// sprites never receive clicks.
		this.AddEventListen(this.fireSpirit1.gameObject);
		this.AddEventListen(this.iceSpirit1.gameObject);
		this.AddEventListen(this.waterSoul1.gameObject);
		this.AddEventListen(this.andrew1.gameObject);
		this.AddEventListen(this.thunderSoul1.gameObject);
		// Goes through the property setter, so with _currentIndex at -1 this sends the info
		// request for ball 0.
		this.currentIndex = 0;
		// Invoke finds the method by its name string, so renaming LoadEffect would silently drop
		// this delayed call, which posts the effect for the ball selected above.
		base.Invoke("LoadEffect", 0.5f);
	}

	private void LoadEffect()
	{
		AppFacade.getInstance().SendNotification("lSacrificeShowUIEffect", SacrificeUtil.GetEffectKeyStringWithType((SacrificeBallType)this.currentIndex));
	}

	private void AddEventListen(GameObject go)
	{
		// NGUI needs a collider to hit-test clicks on the sprite; the Vector2 converts to a
		// Vector3 with z 0, giving a 120 by 120 hit box.
		BoxCollider boxCollider = go.AddComponent<BoxCollider>();
		boxCollider.size = new UnityEngine.Vector2(120f, 120f);
		UIEventListener.Get(go).onClick = new UIEventListener.VoidDelegate(this.OnSelected);
	}

	private void OnSelected(GameObject go)
	{
		// The old index is kept before the property changes so OnUnSelect can restore that ball's
		// art afterwards.
		int currentIndex = this.currentIndex;
		string name = go.name;
		// The branch is chosen by a substring of the clicked object's name. Clicking the already
		// selected ball returns before any art change or notification.
		if (name.Contains("firespirit"))
		{
			if (currentIndex == 0)
			{
				return;
			}
			this.fireSpirit1.Url = UrlManager.ModuleAtlasPath("sacrificeAtlas", "firespirit01", "uiatlas");
			this.currentIndex = 0;
		}
		else if (name.Contains("icespirit"))
		{
			if (currentIndex == 1)
			{
				return;
			}
			this.iceSpirit1.Url = UrlManager.ModuleAtlasPath("sacrificeAtlas", "icespirit01", "uiatlas");
			this.currentIndex = 1;
		}
		else if (name.Contains("watersoul"))
		{
			if (currentIndex == 2)
			{
				return;
			}
			this.waterSoul1.Url = UrlManager.ModuleAtlasPath("sacrificeAtlas", "watersoul01", "uiatlas");
			this.currentIndex = 2;
		}
		else if (name.Contains("andrew"))
		{
			if (currentIndex == 3)
			{
				return;
			}
			this.andrew1.Url = UrlManager.ModuleAtlasPath("sacrificeAtlas", "andrew01", "uiatlas");
			this.currentIndex = 3;
		}
		else if (name.Contains("thundersoul"))
		{
			if (currentIndex == 4)
			{
				return;
			}
			this.thunderSoul1.Url = UrlManager.ModuleAtlasPath("sacrificeAtlas", "thundersoul01", "uiatlas");
			this.currentIndex = 4;
		}
		// Runs after the new index is set. Example: with fire selected and ice clicked, ice gets
		// icespirit01, the index becomes 1 (info request for 1), fire drops back to firespirit02,
		// then the effect for ball 1 is posted.
		this.OnUnSelect(currentIndex);
		AppFacade.getInstance().SendNotification("lSacrificeShowUIEffect", SacrificeUtil.GetEffectKeyStringWithType((SacrificeBallType)this.currentIndex));
	}

	/// <summary>
	/// An index outside 0 to 4, such as the initial -1, matches no case and changes nothing.
	/// </summary>
	private void OnUnSelect(int index)
	{
		switch (index)
		{
		case 0:
			this.fireSpirit1.Url = UrlManager.ModuleAtlasPath("sacrificeAtlas", "firespirit02", "uiatlas");
			break;
		case 1:
			this.iceSpirit1.Url = UrlManager.ModuleAtlasPath("sacrificeAtlas", "icespirit02", "uiatlas");
			break;
		case 2:
			this.waterSoul1.Url = UrlManager.ModuleAtlasPath("sacrificeAtlas", "watersoul02", "uiatlas");
			break;
		case 3:
			this.andrew1.Url = UrlManager.ModuleAtlasPath("sacrificeAtlas", "andrew02", "uiatlas");
			break;
		case 4:
			this.thunderSoul1.Url = UrlManager.ModuleAtlasPath("sacrificeAtlas", "thundersoul02", "uiatlas");
			break;
		}
	}

	/// <summary>
	/// Reads the backing field and returns the local position of the selected ball's clickable
	/// sprite, or Vector3.zero for -1 or any index outside 0 to 4.
	/// </summary>
	public UnityEngine.Vector3 getTargetLocation()
	{
		if (this._currentIndex == 0)
		{
			return this.fireSpirit1.transform.localPosition;
		}
		if (this._currentIndex == 1)
		{
			return this.iceSpirit1.transform.localPosition;
		}
		if (this._currentIndex == 2)
		{
			return this.waterSoul1.transform.localPosition;
		}
		if (this._currentIndex == 3)
		{
			return this.andrew1.transform.localPosition;
		}
		if (this._currentIndex == 4)
		{
			return this.thunderSoul1.transform.localPosition;
		}
		return UnityEngine.Vector3.zero;
	}

	/// <summary>
	/// Each named sprite is null-checked and nulled after Clean, so a repeated call skips them; the
	/// avatar list is walked only if CreateAvatarList built it.
	/// </summary>
	public void DestroySubviews()
	{
		if (this.arrList != null)
		{
			int count = this.arrList.Count;
			for (int i = 0; i < count; i++)
			{
				UIAtlasSimpleBg avatarBg = this.arrList[i].GetComponent<UIAtlasSimpleBg>();
				avatarBg.Clean();
				avatarBg = null;
			}
		}
		if (this.fireSpirit1 != null)
		{
			this.fireSpirit1.Clean();
			this.fireSpirit1 = null;
		}
		if (this.fireSpirit2 != null)
		{
			this.fireSpirit2.Clean();
			this.fireSpirit2 = null;
		}
		if (this.waterSoul1 != null)
		{
			this.waterSoul1.Clean();
			this.waterSoul1 = null;
		}
		if (this.waterSoul2 != null)
		{
			this.waterSoul2.Clean();
			this.waterSoul2 = null;
		}
		if (this.andrew1 != null)
		{
			this.andrew1.Clean();
			this.andrew1 = null;
		}
		if (this.andrew2 != null)
		{
			this.andrew2.Clean();
			this.andrew2 = null;
		}
		if (this.thunderSoul1 != null)
		{
			this.thunderSoul1.Clean();
			this.thunderSoul1 = null;
		}
		if (this.thunderSoul2 != null)
		{
			this.thunderSoul2.Clean();
			this.thunderSoul2 = null;
		}
		if (this.iceSpirit1 != null)
		{
			this.iceSpirit1.Clean();
			this.iceSpirit1 = null;
		}
		if (this.iceSpirit2 != null)
		{
			this.iceSpirit2.Clean();
			this.iceSpirit2 = null;
		}
		if (this.tempSprite != null)
		{
			this.tempSprite.Clean();
			this.tempSprite = null;
		}
		if (this.temp != null)
		{
			this.temp.Clean();
			this.temp = null;
		}
		// Releases the Jisi_smoke effect resource under effects/Sacrifice.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("Jisi_smoke", "effects/Sacrifice"));
	}

	/// <summary>
	/// Load callback that instantiates the Jisi_smoke prefab from the loaded bundle and attaches it
	/// to this panel.
	/// </summary>
	private void LoadEffectComplete(LoadParam param)
	{
		this.smokeGO = (UnityEngine.Object.Instantiate(param.assetbundle.Load("Jisi_smoke")) as GameObject);
		this.smokeGO.transform.parent = base.gameObject.transform;
		// Scale and position are set after parenting, so they are relative to the panel: unit
		// scale at (502, -188).
		this.smokeGO.transform.localScale = UnityEngine.Vector3.one;
		this.smokeGO.transform.localPosition = new UnityEngine.Vector3(502f, -188f, 0f);
		this.smokeGO.name = "SmokeEffect";
		EffectUitl.resetShader(this.smokeGO.transform);
	}

	/// <summary>
	/// Builds five avatar sprites, one per SacrificeBallType value 0 to 4. Each is named by its
	/// sprite name so GetIndexWithSpriteName can map it back to an index; the avatars are then laid
	/// out.
	/// </summary>
	private void CreateAvatarList()
	{
		this.arrList = new List<GameObject>();
		for (int i = 0; i < 5; i++)
		{
			this.tempSprite = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("sacrificeAtlas", SacrificeUtil.GetSpriteNameWithType((SacrificeBallType)i), "uiatlas"), 0f, 0f, 1, 1, 0f);
			this.tempSprite.name = SacrificeUtil.GetSpriteNameWithType((SacrificeBallType)i);
			// Adds 5 to the next free depth so each avatar draws above the widgets created before
			// it.
			this.tempSprite.depth = 5 + NGUITools.CalculateNextDepth(base.gameObject);
			this.arrList.Add(this.tempSprite.gameObject);
			BoxCollider boxCollider = this.tempSprite.gameObject.AddComponent<BoxCollider>();
			boxCollider.size = new UnityEngine.Vector2(138f, 138f);
			UIEventListener.Get(this.tempSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnAvatarDidClick);
		}
		// Assigned to the backing field, not the property, so no info request is sent here.
		this._currentIndex = SacrificeUtil.GetIndexWithOpenType();
		this.SortAvatarList();
	}

	private void BeginTweenAlpha()
	{
	}

	private void ResetAlpha()
	{
	}

	/// <summary>
	/// Hides the avatar whose name maps to _currentIndex and places the others, at half scale, in
	/// positionArray slots in list order. Example: with _currentIndex 2 and each name mapping to
	/// its list index, avatars 0 and 1 take slots 0 and 1, avatar 2 is hidden, and avatars 3 and 4
	/// take (243, -285) and (768, -285).
	/// </summary>
	private void SortAvatarList()
	{
		int i = 0;
		int slot = 0;
		while (i < 5)
		{
			GameObject avatar = this.arrList[i];
			if (SacrificeUtil.GetIndexWithSpriteName(avatar.name) == this._currentIndex)
			{
				avatar.gameObject.SetActive(false);
			}
			else
			{
				// slot reaches 4 only if exactly one avatar matches _currentIndex. With no match, a
				// fifth avatar would read positionArray[8], past the end of the array.
				avatar.transform.localPosition = new UnityEngine.Vector3(this.positionArray[slot * 2], this.positionArray[slot * 2 + 1], 0f);
				this.SetSpriteScale(avatar, true);
				avatar.gameObject.SetActive(true);
				slot++;
			}
			i++;
		}
	}

	private void UpdateBallBgSprite()
	{
	}

	/// <summary>
	/// true halves the sprite and false restores full size; objects without a UIAtlasSimpleBg are
	/// left untouched.
	/// </summary>
	private void SetSpriteScale(GameObject obj, bool scale)
	{
		this.temp = obj.GetComponent<UIAtlasSimpleBg>();
		if (this.temp == null)
		{
			return;
		}
		BoxCollider boxCollider = this.temp.GetComponent<BoxCollider>();
		if (scale)
		{
			this.temp.SetLocScale(0.5f, 0.5f, 0f);
		}
		else
		{
			this.temp.SetLocScale(1f, 1f, 0f);
		}
	}

	/// <summary>
	/// Steps the selection back, wrapping 0 to 4. The setter sends the info request, then the
	/// effect for the new ball is posted.
	/// </summary>
	private void OnLeftButtonDidClick(GameObject obj)
	{
		int index = this.currentIndex;
		index--;
		if (index < 0)
		{
			index = 4;
		}
		this.currentIndex = index;
		AppFacade.getInstance().SendNotification("lSacrificeShowUIEffect", SacrificeUtil.GetEffectKeyStringWithType((SacrificeBallType)this.currentIndex));
	}

	/// <summary>
	/// Steps forward, wrapping at the end: 3 becomes 4 and 4 becomes 0.
	/// </summary>
	private void OnRightButtonDidClick(GameObject obj)
	{
		int index = this.currentIndex;
		index++;
		if (index >= 5)
		{
			index = 0;
		}
		this.currentIndex = index;
		AppFacade.getInstance().SendNotification("lSacrificeShowUIEffect", SacrificeUtil.GetEffectKeyStringWithType((SacrificeBallType)this.currentIndex));
	}

	/// <summary>
	/// Maps the clicked avatar's name back to an index. There is no early return, so the effect
	/// notification goes out on every click, while the setter skips the info request when the index
	/// is unchanged.
	/// </summary>
	private void OnAvatarDidClick(GameObject obj)
	{
		this.currentIndex = SacrificeUtil.GetIndexWithSpriteName(obj.name);
		AppFacade.getInstance().SendNotification("lSacrificeShowUIEffect", SacrificeUtil.GetEffectKeyStringWithType((SacrificeBallType)this.currentIndex));
	}

	/// <summary>
	/// Setting a new value stores it and sends "sSacrificeBallInfoReq" with it; assigning the
	/// current value does nothing.
	/// </summary>
	public int currentIndex
	{
		get
		{
			return this._currentIndex;
		}
		set
		{
			if (this._currentIndex == value)
			{
				return;
			}
			this._currentIndex = value;
			AppFacade.getInstance().SendNotification("sSacrificeBallInfoReq", this._currentIndex);
			this.BeginTweenAlpha();
		}
	}
}
