/*
 * Shows the cloak model with arrows to browse shapes 1 to 7, a wear button, a name image and a
 * status label. loadModel chooses showId and loads that model. onLoadComplete replaces the earlier
 * instance, places it, updates the name and arrows, then loads an effect that InitEffectComplete
 * attaches under Bone001. Arrow clicks change showId and reload the model, and the wear button
 * sends "sWearPiFeng". CarvingWindow uses showModel and hideModel to toggle visibility.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class PiFengModel:MonoBehaviour
{
	public GameObject pifeng;
	private CustomInlayButton btnLeft;
	private CustomInlayButton btnRight;
	private Button btnWear;
	private UIAtlasSimpleBg name;
	private UILabel lblStatus;

	public int showId=1;
	
	public int wearId=0;
	
	GameObject pifengEff;
	
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	
	private void Start()
	{
		btnLeft = UICreate.createCustomInlayButton(gameObject, "left_Arrow", "left_Arrow", "left_Arrow", "",
		                                           86, -280, OnArrowClick, "pifeng");
		btnLeft.setDepth (2);
		btnLeft.setSize (38, 70);
		btnRight = UICreate.createCustomInlayButton(gameObject, "right_Arrow", "right_Arrow", "right_Arrow", "",
		                                            628, -280, OnArrowClick, "pifeng");
		btnRight.setDepth (2);
		btnRight.setSize (38, 70);

		btnWear = UICreate.createButton (gameObject, showId==wearId ? LanUtil.getValue("108405"):LanUtil.getValue("108404"), 353, -480, 125, 60, 24);
		btnWear.setSize (125, 60);
		btnWear.setDepth (1);
		btnWear.onClick = OnBtnWearClicked;

		name = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("pifeng", "yzpf"), 71, -125);
		name.depth = 2;
		cleanList.Add (name);

		lblStatus = UICreate.createLabel (gameObject, "", 307, -81);
		lblStatus.depth = 1;
		lblStatus.fontSize = 24;
	}
	/// <summary>
	/// An explicit id sets both shown and worn. Otherwise a worn id is shown. Otherwise the id
	/// comes from the level: lvl/10 + 1, so level 25 gives 3, except at MAX_LVL, which uses lvl/10
	/// only.
	/// </summary>
	public void loadModel(int _showId=0)
	{
		if(PlayerData.getInstance().data.clothId!=0)
			wearId=PiFengWindow.currAct.id;

		if (_showId != 0) 
		{
			wearId = showId = _showId;
		}
		else if(wearId != 0) 
		{
			showId = wearId;
		}
		else
		{
			showId = PiFengWindow.currAct.lvl / 10 + (PiFengWindow.currAct.lvl == PiFengPanel.MAX_LVL ? 0 : 1);
		}
		var srcId = AssemblyCSharp.JsonUtil.getString (PiFengUtil.getConfig (), this.showId+".srcId");
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(srcId, "roles"),
		                                           this.onLoadComplete,srcId,null,null,2);
	}
	
	private void onLoadComplete(LoadParam param)
	{
		// The earlier model is destroyed so that only one instance stays under this object.
		if (pifeng != null)
		{
			UnityEngine.Object.Destroy(pifeng);
		}
		
		pifeng = UnityEngine.Object.Instantiate(param.assetbundle.Load(param.customParam.ToString(),typeof(GameObject))) as GameObject;
		pifeng.transform.parent = transform;
		pifeng.name = param.customParam.ToString();
		pifeng.transform.localScale = 2f*Vector3.one;
		var pos = AssemblyCSharp.JsonUtil.getMiniObject (PiFengUtil.getConfig (), this.showId+".position") as List<object>;
		// Each config entry is unboxed as long, so the x and y values must be stored as integers.
		// Depth is fixed at -200.
		pifeng.transform.localPosition = new Vector3 ((long)pos[0],(long)pos[1],-200);
		
		EffectUitl.resetShader (pifeng.transform);
		name.spriteName = AssemblyCSharp.JsonUtil.getString (PiFengUtil.getConfig (), this.showId+".name");
		
		this.setArrowEnable();
		// The effect asset name comes from showId. For example, showId 3 gives
		// "GUI_piFeng03_EF_B".
		var errorCode = "GUI_piFeng0"+ showId +"_EF_B";
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(errorCode,"effects/pifengEffect"),
		                                           this.InitEffectComplete,errorCode,null,null,2);
		name.Url = UrlManager.ModuleAtlasPath("pifeng",JsonUtil.getString(PiFengUtil.getConfig(),showId+".name"));
	}
	private void InitEffectComplete(LoadParam param)
	{
		var parentName = "pifeng/Bone001";
		
		// If the same effect is already under the bone, nothing is added, which avoids duplicates.
		if (pifeng.transform.FindChild(parentName+"/"+param.customParam.ToString()) != null)return;
		
		pifengEff = UnityEngine.Object.Instantiate(param.assetbundle.Load(param.customParam.ToString(),typeof(GameObject))) as GameObject;
		// The effect is parented to the current model's bone and reset to zero offset and rotation
		// so it follows that bone.
		pifengEff.transform.parent = pifeng.transform.FindChild (parentName);
		pifengEff.name = param.customParam.ToString ();
		pifengEff.transform.localScale = Vector3.one;
		pifengEff.transform.localEulerAngles = Vector3.zero;
		pifengEff.transform.localPosition = Vector3.zero;
		
		
		EffectUitl.resetShader(pifengEff.transform);
	}
	
	private void OnBtnWearClicked(GameObject go)
	{
		Hashtable data = new Hashtable ();
		// Sends 0 when the shown shape is already worn. Otherwise it sends the shown shape's id.
		data ["shape"] = this.showId==wearId?0:this.showId;
		AppFacade.getInstance().SendNotification("sWearPiFeng",data);
	}
	
	private void OnArrowClick(GameObject go)
	{
		if (go==null)
			return;
		
		// The step is chosen by the clicked button object's name. The model reloads even when
		// showId was already at 1 or 7.
		switch (go.name) {
		case "right_Arrow":
			if(showId < 7)
				showId++;
			break;
		
		case "left_Arrow":
			if(showId > 1)
				showId--;
			break;
		}
		var srcId = AssemblyCSharp.JsonUtil.getString (PiFengUtil.getConfig (), this.showId+".srcId");
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(srcId, "roles"),
		                                           this.onLoadComplete,srcId,null,null,2);

		
		this.setText ();
	}
	
	private void OnDestroy()
	{
		foreach (var ui in cleanList) 
		{
			ui.Clean();
		}
		cleanList.Clear();
	}
	
	private void setArrowEnable()
	{
		// These bounds match the 1 to 7 range used by OnArrowClick.
		btnRight.setEnable(this.showId < 7);
		btnLeft.setEnable(this.showId > 1);
	}
	
	internal void setText()
	{
		// A shape can be worn up to lvl/10 + 1, so level 25 allows shapes 1 to 3. The shape's
		// display name uses language key 108430 + showId.
		var canWear = this.showId <= PiFengWindow.currAct.lvl / 10 + 1;
		this.lblStatus.text =	string.Format(canWear? LanUtil.getValue (110960) :  LanUtil.getValue (110961), LanUtil.getValue (108430+this.showId)) ;
		
		btnWear.enable = canWear;
		btnWear.setText (this.showId==wearId ? LanUtil.getValue("108405"):LanUtil.getValue("108404"));
	}

	internal void showModel()
	{
		if (pifeng != null)
			pifeng.gameObject.SetActive (true);
	}

	internal void hideModel()
	{
		if (pifeng != null)
			pifeng.gameObject.SetActive (false);
	}
}
