/*
 * Runs the opening cutscene for a fixed time, set by the static time and effectName, which must be
 * set before Start. With effectName shenhua, it disables the UI camera, hides UI Root and moves
 * the player's avatar into the effect's actor node once both exist. Otherwise, it shrinks the
 * window UI to 0.001 scale and adds a skip button. Once the effect's weapon node appears, it
 * attaches the player's weapon with three gender-specific effects. dispose, run from the timer or
 * the skip button, undoes either mode; Update drives LoadManager.OnFrame each frame.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

/**
 * 新手开场特效
 */

public class NewbieTime : MonoBehaviour
{
	public static float time = 10.0f;
	public static string effectName = "";
	UICamera uiCamera = null;
	Button overBtn = null;
	private ModelPlayer playerModel;
	
	private List<GameObject> listgo;
	
	private GameObject wea;
	
	private GameObject womenEffect;
	
	private GameObject hiddenUi;
	
	void Start ()
	{
		CancelInvoke("dispose");
		Invoke ("dispose", time);
		if(effectName == "shenhua")
		{
			// checkPlayer polls every 0.2 s until the effect's actor node and the avatar both
			// exist; the avatar itself is loaded one second in.
			InvokeRepeating ("checkPlayer", 0.2f, 0.2f);
			Invoke ("delayLoadPlayer", 1);
		}
		else
		{
			CancelInvoke("checkWeapon");
			InvokeRepeating("checkWeapon",0.5f,0.2f);
			//添加左上角跳过按钮
			GameObject anchor=DataUtils.getUIRootCamera.transform.Find("Anchor").gameObject;
			 Vector3 topRight=MainPanel.topRight.transform.localPosition;
		   	// The skip button sits 100 units left of and below MainPanel.topRight.
		   	overBtn = UICreate.createButton(anchor.transform.parent.gameObject,"",(int)topRight.x-100,(int)topRight.y-100,125,60);
			overBtn.name = "over";
			overBtn.setDepth(5);
			overBtn.onClick = onSkip;
			overBtn.atlas = MyUISettings.atlas2;
			overBtn.styleName = "skipButton";
			overBtn.setSize(72,72);
			GameObject panel = GameObject.Find("Panel");
			if (panel != null)
				panel.transform.localScale = Vector3.one * 0.001f;
			// The UI is scaled to 0.001 rather than deactivated; dispose restores scale one, and
			// only in this mode, since uiCamera stays null.
			DataUtils.getWindowUIGo.transform.localScale=Vector3.one*0.001f;
			return;
		}
		uiCamera = GameObject.Find ("UI Root (2D)/Camera").GetComponent<UICamera> ();
		if (uiCamera != null)
			uiCamera.enabled = false;
	}
	
	void delayLoadPlayer()
	{
		NewBieUtil.isIngoreName = true;
		playerModel = new ModelPlayer();		
		RoleData pdata = PlayerData.getInstance().data;
		pdata.px=50000;
		playerModel.init(gameObject,new Vector3(0,0,-50),new Vector3(0,-180,0),pdata,SetAction,1.5f);
	}
	
	void SetAction()
	{
		// The avatar is kept hidden until checkPlayer parents it under the effect and activates
		// it.
		playerModel.setActive(false);
		playerModel.Avatar.transform.localScale = new Vector3(100f, 100f, 100f);
		playerModel.Avatar.transform.localPosition = new Vector3(0, -12, 0);
		playerModel.Avatar.transform.localEulerAngles = new Vector3(0, 180, 0);
		playerModel.setAction(0);
	}
	
	void checkPlayer()
	{
	
		GameObject model = GameObject.Find("shenHuaEffectGo/actor/GameObject");
		GameObject ui = GameObject.Find("UI Root");
		if(ui != null)
		{
			ui.SetActive(false);
			// UI Root is remembered so dispose can reactivate it.
			hiddenUi = ui;
		}
		if(model != null && playerModel != null && playerModel.Avatar != null)
		{
			CancelInvoke("checkPlayer");
			playerModel.Avatar.layer = model.layer;
			playerModel.Avatar.transform.parent = model.transform;
			playerModel.Avatar.transform.localPosition = new Vector3(0, -12, 0);
			playerModel.Avatar.transform.localEulerAngles = new Vector3(0, 0, 0);
			playerModel.Avatar.transform.localScale = new Vector3(100f, 100f, 100f);
			playerModel.Avatar.gameObject.SetActive(true);
			
		}
			
	}

	private void checkWeapon()
	{
		
		// For gender 2 the Helix effect is found and hidden once, then later reactivated as go1.
		if(PlayerData.getInstance().data.gender == 2 && womenEffect == null)
		{
			womenEffect = GameObject.Find("shenHuaEffectGo/sword2/Helix");	
			if(womenEffect != null) womenEffect.gameObject.SetActive(false);
		}
		
		
		GameObject go = GameObject.Find("shenHuaEffectGo/sword2/weapon");
		
		if(go != null)
		{
			CancelInvoke("checkWeapon");
			
			GameObject go1;
			
			if(PlayerData.getInstance().data.gender == 1)
			{
				go1 = GameObject.Find("shenHuaEffectGo/sword2_last");
			}else
			{
				go1 = womenEffect;
			}
			
			
			
			if(go1 != null)
			{
				go1.gameObject.SetActive(false);
				go1.gameObject.SetActive(true);
			}
			
			
			listgo = new List<GameObject>();
			wea = GlobalVar.player.GetWeapon("weapon_0",go);
			
			if(PlayerData.getInstance().data.gender == 1)
			{
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("nan_WP_01_1", "effects/weaponEffect"), initWeaponEffect,wea);		
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("nan_WP_01_2", "effects/weaponEffect"), initWeaponEffect,wea);		
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("nan_WP_01_3", "effects/weaponEffect"), initWeaponEffect,wea);
				
				
			}else
			{
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("nv_WP_01_1", "effects/weaponEffect"), initWeaponEffect,wea);		
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("nv_WP_01_2", "effects/weaponEffect"), initWeaponEffect,wea);		
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("nv_WP_01_3", "effects/weaponEffect"), initWeaponEffect,wea);
				
				
			}
			
		
		}
			
	}
	
	private void initWeaponEffect(LoadParam param)
	{
		int lastIndex = param.url.LastIndexOf("/");
	    int pointIndex = param.url.LastIndexOf(".");
	    // The resource name is the URL segment between the last slash and the last dot; a URL
	    // ending in /nan_WP_01_2 plus an extension gives nan_WP_01_2.
	    string resName = param.url.Substring(lastIndex+1,pointIndex-lastIndex-1);
		
		
		// When dispose has already cleared listgo, or no weapon was found, the bundle is released
		// and nothing is created.
		if(wea == null || listgo == null)
		{
			LoadManager.getInstance().removeResource(param.url);
			return;
		}
		GameObject go = UnityEngine.Object.Instantiate(param.assetbundle.Load(resName, typeof(GameObject))) as GameObject;
			
			
			go.name = resName;
			
			go.transform.parent = wea.transform;
			go.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
			go.transform.localPosition = new Vector3();
			
			go.transform.localRotation = new Quaternion(0,0,0,0);
			EffectUitl.resetShader(go.transform);
			LoadManager.getInstance().removeResource(param.url);
			// Kept in listgo so dispose can destroy it.
			listgo.Add(go);
	}
	
	void onSkip (GameObject g)
	{
		dispose ();
	}
	
	void dispose ()
	{
		// dispose can run from both the skip button and the timer; every step checks for null and
		// listgo is not recreated, so a second run only repeats the restore steps.
		if(listgo != null)
		{
			for(int i = 0; i < listgo.Count; i++)
			{
				Destroy(listgo[i]);	
			}
			listgo.Clear();
			listgo = null;
		}
		
		if (overBtn != null)
			Destroy (overBtn.gameObject);
		CancelInvoke("checkPlayer");
		if (hiddenUi != null)
			hiddenUi.SetActive(true);
		if (uiCamera != null)
			uiCamera.enabled = true;
		else {
			DataUtils.getWindowUIGo.transform.localScale = Vector3.one;
			GameObject panel = GameObject.Find ("Panel");
			if (panel != null)
				panel.transform.localScale = Vector3.one;
		}
		NewBieUtil.isIngoreName = false;
	}
	
	void Update ()
	{
		LoadManager.getInstance ().OnFrame ();
	}
	
	
}
