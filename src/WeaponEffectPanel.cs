/*
 * Plays a timed effect sequence before an item is used. Start loads three effect bundles, dims the
 * scene with a mask, stops movement, hides main panels and puts the player's role id into
 * ThingUtil.filterList. When the cloth bundle arrives, its model is shown at the player and
 * generateEffect starts ticking. The first tick swaps the cloth; ticks one to seven each place a
 * ball effect. After that, showEffect plays the power effect and onOver undoes Start's changes and
 * uses the item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;


public class WeaponEffectPanel : MonoBehaviour {

	private UISprite  bg;
	private UISprite  mask;
	/// <summary>
	/// Item passed to useThing in onOver; changeCloth reads its id to find the equip part.
	/// </summary>
	public ToolVO data;
	private GameObject container;
	private UnityEngine.Object power;
	private UnityEngine.Object ballAni;
	private UnityEngine.Object cloth;
	private GameObject effect;
	/// <summary>
	/// Seven integer sextets: the first three are a position added to a player-relative offset, the
	/// last three are Euler angles for Rotate. Tick n uses entry n - 1.
	/// </summary>
	private List<string> pointList = new List<string>(){
		"1329,2585,200,-1,8,-36",
		"3216,1119,200,-1,2,167",
		"952,1166,237,0,0,35",
		"1639,495,237,0,0,80",
		"1745,2702,200,-5,45,-51",
		"2389,2809,200,-1,4,-90",
		"2020,335,200,2,-11,100"
	};
	private int count;
	private EquipVO clothVO;
	private EquipVO weaponVO;
	private bool isChange;

	void Start () 
	{
		// All three loads share one callback, which tells them apart by their URLs.
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("bodyPower","effects"),loadBodyComplete,null,null,null,2);

		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("dragonBallAni","effects"),loadBodyComplete,null,null,null,2);

		if(PlayerData.getInstance().data.gender == 1)
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("nan_YF_HD","effects"),loadBodyComplete,null,null,null,2);
		else
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("nv_YF_HD","effects"),loadBodyComplete,null,null,null,2);
	
		mask = UICreate.createUISprite(DataUtils.getThingGo,"black_bg",0,0);
		mask.gameObject.AddComponent<UIPanel>();
		mask.transform.localPosition = GlobalVar.player.avatar.transform.localPosition;
		mask.SetDimensions(2000,2000);
		mask.alpha = 0.5f;
	
		container = UICreate.createGameObject(DataUtils.getThingGo,0,0,0);
		DramaControl.getInstance().canMove = false;
		AppFacade.getInstance().SendNotification("hideAllMainPanel",2);

		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("LoginGiftWindow",-1,ModuleParam.ACTION_AUTO,null));

		ThingUtil.filterList = new ArrayList();
		ThingUtil.filterList.Add(GlobalVar.player.data.roleId);
	}

	/// <summary>
	/// Only the cloth branch unloads its bundle here. The effect chain starts only when the URL
	/// contains "YF", which is the cloth bundle.
	/// </summary>
	private void loadBodyComplete(LoadParam param)
	{
		if(param.url.IndexOf("bodyPower") > 0)
		{
			power = param.assetbundle.Load("bodyPower",typeof(GameObject));
		}
		else if(param.url.IndexOf("dragonBallAni") > 0)
		{
			ballAni = param.assetbundle.Load("dragonBallAni",typeof(GameObject));
		}
		else
		{
			if(param.url.IndexOf("nan_YF_HD") > 0)
			{
				cloth = param.assetbundle.Load("nan_YF_HD",typeof(GameObject));
			}
			if(param.url.IndexOf("nv_YF_HD") > 0)
			{
				cloth = param.assetbundle.Load("nv_YF_HD",typeof(GameObject));
			}
			if(param.url.IndexOf("YF") > 0)
			{
				effect = Instantiate(cloth) as GameObject;
				effect.transform.parent = container.transform;
				effect.transform.localScale = Vector3.one;
				effect.transform.Rotate(new Vector3(0,0,180));
				effect.transform.localPosition = GlobalVar.player.avatar.transform.localPosition;
				EffectUitl.resetShader(effect.transform);
				// First tick after 6 s, then one every 0.5 s.
				InvokeRepeating("generateEffect",6,0.5f);
			}
			LoadManager.getInstance().removeResource(param.url);
		}

	}

	private void generateEffect()
	{
		
		// Count 1 removes the cloth model, moves the container to z 500 and swaps the cloth.
		// Counts 1 to 7 each place one ball, and count 8 ends the sequence.
		count ++;
		if(count == 1)
		{
			Destroy(effect);
			container.transform.localPosition = new Vector3(0,0,500);
			changeCloth();

		}
		if(count > 7)
		{
			// Cancels every Invoke on this behaviour, including the repeating tick, then schedules
			// showEffect 3 s later.
			CancelInvoke();
			Invoke("showEffect",3);
		}
		else
		{
			// For example, entry 1 lands at the avatar position plus (1329 - 2104, 2585 - 1703,
			// 200 - 200) = (-775, 882, 0).
			Vector3 ppst = GlobalVar.player.avatar.transform.localPosition - new Vector3(2104,1703,200);
			string str = pointList[count - 1];
			string[] strArr = str.Split(',');
			effect = Instantiate(ballAni) as GameObject;
			effect.transform.parent = container.transform;
			effect.transform.localScale = Vector3.one;
			effect.transform.eulerAngles = Vector3.zero;
			effect.transform.Rotate(new Vector3(int.Parse(strArr[3]),int.Parse(strArr[4]),int.Parse(strArr[5])));
			effect.transform.localPosition = new Vector3(int.Parse(strArr[0]),int.Parse(strArr[1]),int.Parse(strArr[2]))+ppst;
			EffectUitl.resetShader(effect.transform);
		}

	}

	private void showEffect()
	{
		effect = Instantiate(power) as GameObject;
		effect.transform.parent = container.transform;
		effect.transform.localScale = Vector3.one;
		effect.transform.eulerAngles = Vector3.zero;
		effect.transform.rotation = GlobalVar.player.avatar.transform.rotation;
		effect.transform.localPosition = GlobalVar.player.avatar.transform.localPosition;
		EffectUitl.resetShader(effect.transform);

		Invoke("onOver",1.5f);
	}

	/// <summary>
	/// Restores movement and panels, clears the filter, removes the visuals, then uses the item.
	/// </summary>
	private void onOver()
	{
		DramaControl.getInstance().canMove = true;
		AppFacade.getInstance().SendNotification("hideAllMainPanel",1);
		ThingUtil.filterList = null;
		Destroy(mask);
		Destroy(container);
		PackUtil.getInstance().useThing(data);
	}

	/// <summary>
	/// First call records the item part's equipped id in NewBieUtil.equipOffId and, if a cloth is
	/// equipped, stores it in clothVO and removes it before rebuilding the body. Later calls put
	/// the stored cloth back or clear the slot.
	/// </summary>
	private void changeCloth()
	{
		if(!isChange)
		{
			int part = ToolUtil.getEquipsPart(data.id);
			if(PlayerData.getInstance().data.equipList.ContainsKey(part))
			{
				NewBieUtil.equipOffId = PlayerData.getInstance().data.equipList[part].id;
			}

			if(PlayerData.getInstance().data.equipList.ContainsKey(ToolUtil.PART_CLOTH))
			{
				clothVO = PlayerData.getInstance().data.equipList[ToolUtil.PART_CLOTH];
				PlayerData.getInstance().data.equipList.Remove(ToolUtil.PART_CLOTH);
				GlobalVar.player.changeBody();
			}

			isChange = true;
		}
		else{
			if(clothVO == null)
				PlayerData.getInstance().data.equipList.Remove(ToolUtil.PART_CLOTH);
			else
				PlayerData.getInstance().data.equipList[ToolUtil.PART_CLOTH] = clothVO;
		}
	}
}//class
