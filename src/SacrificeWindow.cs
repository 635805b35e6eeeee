/*
 * Builds the sacrifice window from an info panel and a ball panel, registers SacrificeMediator for
 * it, and plays effects loaded from asset bundles. nameDict maps each effect key to its asset
 * name. It is used to build load paths, to find which key a finished load belongs to, and to
 * unload every effect on destroy. Element and crit effects are loaded once and then restarted by
 * toggling them off and on. "normal" and "advance" instances are created on every play and removed
 * two seconds later, oldest first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 祭祀界面
/// </summary>
public class SacrificeWindow : Window
{
	SacrificeBallPanel ballPanel;
	SacrificeInfoPanel infoPanel;

	Dictionary<string, string> nameDict;
	List<GameObject> buttonEffectList;

	protected override void OnStart()
	{
		base .OnStart();
		this.InitUI();
		
		// The mediator is registered before the info request is sent, so the rSacrificeBallInfo
		// reply has a listener.
		AppFacade.getInstance().RegisterMediator(new SacrificeMediator(this));
		// The first request uses the ball index derived from SacrificeUtil.ballTypeWhenOpen; later
		// requests use the ball panel's current index.
		AppFacade.getInstance().SendNotification("sSacrificeBallInfoReq", SacrificeUtil.GetIndexWithOpenType());

		AppFacade.getInstance().SendNotification("rSacrificeIconEffect", false);
		buttonEffectList = new List<GameObject>();

		nameDict = new Dictionary<string, string>();
		nameDict.Add("advance", "Jisi_advance");
		nameDict.Add("normal", "GUI_zhuHun_Fire");
		nameDict.Add("baoji", "Jisi_baoji");
		nameDict.Add("baojix3", "GUI_baoJix3_ZITI");
		nameDict.Add("gold", "GUI_jiSi_01");
		nameDict.Add("wood", "GUI_jiSi_02");
		nameDict.Add("water", "GUI_jiSi_03");
		nameDict.Add("fire", "GUI_jiSi_04");
		nameDict.Add("soil", "GUI_jiSi_05");
	}

	
	/// <summary>
	/// 初始化UI
	/// </summary>
	private void InitUI()
	{
		this.setSize(978, 510);
		this.gameObject.name = "SacrificeWindow";
		
		infoPanel = UICreate.create<SacrificeInfoPanel>(this.content, 0, 0, 0);
		infoPanel.CreateSubviews();
		infoPanel.name = "SacrificeInfoPanel";
		// The info panel reads the ball panel's index through this delegate. ballPanel is created
		// below, which works because the delegate reads it only when called.
		infoPanel.GetCurrentIndexDelegate = SacrificeBallPanelCurrentIndex;
		
		ballPanel = UICreate.create<SacrificeBallPanel>(this.content, 0, 0, 0);
		ballPanel.CreateSubviews();
		ballPanel.name = "SacrificeBallPanel";

	}

	public override void destroy()
	{
		// Resets the open type so the next opening starts on the gold ball unless it is set again.
		SacrificeUtil.ballTypeWhenOpen = "Gold";
		// Cancels pending removals so no Invoke fires on a destroyed window.
		CancelInvoke("OnRemoveButtonEffectGO");
		infoPanel.DestroySubviews();
		ballPanel.DestroySubviews();

		//卸载祭祀Mediator
		AppFacade.getInstance().RemoveMediator("SacrificeMediator");
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("sacrifice", "uiatlas"));
		
		foreach(string key in nameDict.Keys)
		{
			LoadManager.getInstance().removeResource(UrlManager.ModelPath(nameDict[key], "effects/Sacrifice"));
		}
		base.destroy();
	}

	public int SacrificeBallPanelCurrentIndex()
	{
		return ballPanel.currentIndex;
	}

	public void UpdateInfoPanel()
	{
		infoPanel.UpdateInfoPanel();
	}

	public void RequesetBallInfo()
	{
		AppFacade.getInstance().SendNotification("sSacrificeBallInfoReq", ballPanel.currentIndex);
	}

	public void PlayEffectWithName(string effectName)
	{
		switch(effectName)
		{
		// "advance" and "normal" both load the "normal" asset, and they load a new instance every
		// time.
		case "advance":
		case "normal":
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(nameDict["normal"], "effects/Sacrifice"), LoadEffectComplete, null, null, null, 2);
			break;
		// A crit plays two effects, "baoji" and "baojix3"; each is loaded on first use and
		// restarted afterwards.
		case "baoji":
			if(baojiGO == null)
			{
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(nameDict["baoji"], "effects/Sacrifice"), LoadEffectComplete, null, null, null, 2);
			}
			else
			{
				// Turning the object off and on again restarts its effect instead of loading a
				// second copy.
				baojiGO.SetActive(false);
				baojiGO.SetActive(true);
			}
			if(baojix3GO == null )
			{
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(nameDict["baojix3"], "effects/Sacrifice"), LoadEffectComplete, null, null, null, 2);
			}
			else
			{
				baojix3GO.SetActive(false);
				baojix3GO.SetActive(true);
			}
			break;
		case "gold":
			if(goldGO == null)
			{
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(nameDict["gold"], "effects/Sacrifice"), LoadEffectComplete, null, null, null, 2);
			}
			else
			{
				goldGO.SetActive(false);
				goldGO.SetActive(true);
			}
			break;
		case "wood":
			if(woodGO == null )
			{
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(nameDict["wood"], "effects/Sacrifice"), LoadEffectComplete, null, null, null, 2);
			}
			else
			{
				woodGO.SetActive(false);
				woodGO.SetActive(true);
			}
			break;
		case "water":
			if(waterGO == null)
			{
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(nameDict["water"], "effects/Sacrifice"), LoadEffectComplete, null, null, null, 2);
			}
			else
			{
				waterGO.SetActive(false);
				waterGO.SetActive(true);
			}
			break;
		case "fire":
			if(fireGO == null)
			{
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(nameDict["fire"], "effects/Sacrifice"), LoadEffectComplete, null, null, null, 2);
			}
			else
			{
				fireGO.SetActive(false);
				fireGO.SetActive(true);
			}
			break;
		case "soil":
			if(soilGO == null)
			{
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(nameDict["soil"], "effects/Sacrifice"), LoadEffectComplete, null, null, null, 2);
			}
			else
			{
				soilGO.SetActive(false);
				soilGO.SetActive(true);
			}
			break;
		default:
			break;
		}

	}

	private void destroyEffect(int i)
	{
		
	}
	
	private void LoadEffectComplete(LoadParam param)
	{
		// A load can finish after the window has gone; content is then null and the result is
		// dropped.
		if(content == null) return;
		GameObject go;
		string goName = "";
		string key = "";

		// The key is recovered by searching the loaded URL for each asset name and taking the
		// first one found.
		foreach(string nameKey in nameDict.Keys)
		{
			if(param.url.LastIndexOf( nameDict[nameKey] ) >= 0)
			{
				goName = nameDict[nameKey];
				key = nameKey;
				break;
			}
		}
		
		go = UnityEngine.Object.Instantiate(param.assetbundle.Load(goName)) as GameObject;
		go.transform.parent = content.transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = new Vector3(502, - 143, 0);
		go.name = goName;
		EffectUitl.resetShader(go.transform);
		switch(key)
		{
		case "advance":
		case "normal":
			go.transform.localPosition = new Vector3(498, -272, 0);
			UIEffect effect = UICreate.createEffect(go.gameObject,
			                                        UrlManager.ModelPath("GUI_zhuHun_fireMove", "effects/Sacrifice"), 
			                                        0, 0, 0, 
			                                        null);
			// The child effect sits inside go, so targeting getTargetLocation minus go's local
			// position makes it end at the ball panel's target location in content space, over one
			// second.
			TweenPosition.Begin(effect.gameObject, 1.0f, ballPanel.getTargetLocation() - go.transform.localPosition);
			buttonEffectList.Add(go);
			// Each queued Invoke removes the oldest list entry. Three quick plays therefore give
			// three removals, each about two seconds after its play.
			Invoke("OnRemoveButtonEffectGO", 2f);
			break;
		case "baoji":
			baojiGO = go;
			baojiGO.transform.localPosition = new Vector3(502, -271, 0);
			break;
		case "baojix3":
			baojix3GO = go;
			baojix3GO.transform.localPosition = new Vector3(502, -271, 0);
			break;
		case "gold":
			goldGO = go;
			goldGO.transform.localPosition = new Vector3(497, -141, 0);
			break;
		case "wood":
			woodGO = go;
			woodGO.transform.localPosition = new Vector3(699, -168, 0);
			break;
		case "water":
			waterGO = go;
			waterGO.transform.localPosition = new Vector3(617, -306, 0);
			break;
		case "fire":
			fireGO = go;
			fireGO.transform.localPosition = new Vector3(376, -310, 0);
			break;
		case "soil":
			soilGO = go;
			soilGO.transform.localPosition = new Vector3(301, -165, 0);
			break;
		default:
			break;
		}
		
		go.SetActive (false);
		go.SetActive (true);

		// Only element effects are tracked in myeffect, and a newly loaded element destroys the
		// previous one, so at most one element effect stays alive. For example, gold then wood
		// leaves only wood, and a later "gold" reloads because Unity reports the destroyed goldGO
		// as null.
		if(key == "advance"  || key=="normal" || key =="baoji" || key == "baojix3") return;
		if(myeffect != null)
		{
			UnityEngine.Object.Destroy(myeffect);
			myeffect = go;
		}
		else
		{
			myeffect = go;
		}
	}
	
	private void OnRemoveButtonEffectGO()
	{
		if(buttonEffectList.Count == 0) return;
		GameObject go = buttonEffectList[0];
		
		buttonEffectList.RemoveAt(0);
		UnityEngine.Object.Destroy(go);
	}

	GameObject goldGO;
	GameObject woodGO;
	GameObject waterGO;
	GameObject fireGO;
	GameObject soilGO;

	GameObject baojiGO;
	GameObject baojix3GO;
	GameObject go;
	GameObject myeffect;
}

public class prizeListPreviewCell : DragListCell
{
	ToolImage itemImage;
	protected override void createChildren()
	{
		base.createChildren();
		itemImage = gameObject.AddComponent<ToolImage>();
		itemImage.name = "itemImage";
		itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		itemImage.setPackImageDepth(2);
		itemImage.cellType = CellType.Cell_Prop;
	}
	
	/// <summary>
	/// data is expected to be a ToolVO; anything else reaches the image as null.
	/// </summary>
	protected override void setData(object data)
	{
		base.setData(data);
		ToolVO tool = data as ToolVO;
		itemImage.Value = tool;
		// Sets the click area to 98 by 90 with no offset.
		itemImage.setBoxColliderPro(Vector3.zero, new Vector3(98, 90, 0));
	}
}
