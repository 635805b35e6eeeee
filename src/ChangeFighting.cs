/*
 * Shows a popup of the player's combat power and its change. GetInstance builds the singleton UI
 * once and loads two effects asynchronously. The three-argument ShowChange shows the old value
 * with a signed change. After a timer of 60 it shows the new total with the first effect, and
 * after 30 more it hides itself and calls the static finish callback. The two-argument ShowChange
 * goes through the FightNumControl queue, so changes are shown one at a time.
 */
using UnityEngine;
using AssemblyCSharp;

public class ChangeFighting:MonoBehaviour
{

	public delegate void Finish ();
	
	/// <summary>
	/// Width of one digit, used for both number images and to place the operator sprite past the
	/// old value.
	/// </summary>
	private const int NUMBER_W = 24;
	private static ChangeFighting instance;
	/// <summary>
	/// Static so OnEnable can reset its depth each time the popup reappears.
	/// </summary>
	private static UIPanel panel;
	private UISprite sptFighting;
	private UISprite sptOperator;
	private NumberImage imgFighting;
	private NumberImage imgChangeFighting;
	private float curFighting;
	/// <summary>
	/// Holds the change while it is shown, -1 once the new total replaces it, and 0 when finished.
	/// </summary>
	private float addFighting;
	private int fighting;
	private GameObject[] effect;
	/// <summary>
	/// Assigned by FightNumControl.instance; called when the popup hides.
	/// </summary>
	public static Finish finish;
	/// <summary>
	/// Index k here matches slot k of effect and the customParam passed when loading.
	/// </summary>
	private string[] effectName = {"zhanlibianhua","zhanLi_1_flame"};
	
	private void OnTimerChangeFighting ()
	{
		addFighting = -1f;
		imgFighting.setNum(fighting);
		sptOperator.gameObject.SetActive(false);
		FrameTimerManager.getInstance().add(30, 1, OnFinishChangeFighting);
		if(effect[0] != null) effect[0].SetActive(true);
	}
	
	/// <summary>
	/// Last phase: hides the popup and hands control to finish, which shows the next queued change.
	/// </summary>
	private void OnFinishChangeFighting ()
	{
		addFighting = 0;
		sptOperator.gameObject.SetActive(true);
		if(effect[0] != null) effect[0].SetActive(false);
		this.gameObject.SetActive(false);
		if(finish != null)
			finish();
	}
	
	/// <summary>
	/// Queues the change instead of showing it, so overlapping changes do not cut each other off.
	/// </summary>
	public void ShowChange (int curFight, int changeFight)
	{
		FightingNum change = new FightingNum();
		change.curFight = curFight;
		change.changeFight = changeFight;
		FightNumControl.instance.ShowNum(change);
	}
	
	/// <summary>
	/// Removing both pending timers first lets a new change restart the sequence from the
	/// beginning.
	/// </summary>
	public void ShowChange (int curFight, int changeFight, bool yes)
	{
		imgChangeFighting.prefix  = changeFight < 0 ? "fd" : "fu";
		sptOperator.spriteName = changeFight < 0 ? "fd-" : "fu+";
		FrameTimerManager.getInstance().remove(OnTimerChangeFighting);
		FrameTimerManager.getInstance().remove(OnFinishChangeFighting);
		curFighting = curFight;
		imgFighting.setNum(curFight);
		// The operator sits 24 units past the old number. Before imgFighting exists, the width is
		// estimated from the digit count: 12345 gives 24 + 4 * 24 = 120.
		float posx = 24f + (imgFighting.IsCreate ? imgFighting.transform.localPosition.x : (curFight.ToString().Length-1) * NUMBER_W);
		sptOperator.transform.localPosition = new Vector3(posx, 0, 0);
		sptOperator.gameObject.SetActive(true);
		imgChangeFighting.setNum(DataUtils.absInt(changeFight));
		FrameTimerManager.getInstance().add(60, 1, OnTimerChangeFighting);
		addFighting = changeFight;
		fighting = curFight + changeFight;
		
		this.gameObject.SetActive(true);
		if(effect[0] != null) effect[0].SetActive(false);
	}
		
	/// <summary>
	/// customParam carries the slot index given in GetInstance. Effect 0 starts hidden until the
	/// total is shown; effect 1 stays visible.
	/// </summary>
	private void OnLoadedEffect (LoadParam param)
	{
		int k = int.Parse(param.customParam.ToString());
		effect[k] = Instantiate(param.assetbundle.Load(effectName[k])) as GameObject;
		effect[k].transform.parent = this.gameObject.transform;
		switch(k){
			case 0:
				effect[k].transform.localPosition = new Vector3(88f, -18f, -200f);
				effect[k].transform.localScale = new Vector3(1f, 1.5f, 1f);
				effect[k].transform.localEulerAngles = new Vector3(180f, 0f, 0f);
				effect[k].SetActive(false);
				break;
			case 1:
				effect[k].transform.localPosition = new Vector3(-100f, 15f, 0f);
				effect[k].transform.localScale = Vector3.one;
				effect[k].transform.localEulerAngles = Vector3.zero;
				break;
		}		
	}
	
	/// <summary>
	/// Frees both effects and their loaded resources and clears instance, so the next GetInstance
	/// builds the popup again.
	/// </summary>
	void OnDestroy ()
	{
		if(effect != null){
			for(int k = 0; k < effect.Length; k++)
			{
				Destroy(effect[k]);
				effect[k] = null;
				LoadManager.getInstance().removeResource(UrlManager.ModelPath(effectName[k], "effects"));
			}
			effect = null;
		}
		instance = null;
	}

	public static ChangeFighting GetInstance ()
	{
		if(instance == null)
		{
			instance = UICreate.create<ChangeFighting>(DataUtils.getWindowUIGo, -70f, -230f, 0f);
			instance.name = "ChangeFighting";
			// The panel depth is set above PopupUtil.z so the popup draws over other windows.
			panel = instance.gameObject.AddComponent<UIPanel>();
			panel.depth = PopupUtil.z + 5;
			instance.sptFighting = UICreate.createUISprite(instance.gameObject, "fightChange", -12f, 8f, null);
			instance.sptFighting.SetDimensions(304, 88);
			instance.imgFighting = UICreate.create<NumberImage>(instance.gameObject, 0f, 0f, 0f);
			instance.imgFighting.prefix = "fc";
			instance.imgFighting.numWidth = NUMBER_W;
			instance.sptOperator = UICreate.createUISprite(instance.gameObject, "fu+", 100, 0, null ,MyUISettings.number);
			instance.sptOperator.depth = 1;
			instance.imgChangeFighting = UICreate.create<NumberImage>(instance.sptOperator.gameObject, 24f, 0f, 0f);
			instance.imgChangeFighting.prefix = "fu";
			instance.imgChangeFighting.numWidth = NUMBER_W;
			instance.transform.localScale = Vector3.one;
			instance.effect = new GameObject[2];
			for ( int k = 0; k < 2; k++ ){
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(instance.effectName[k], "effects"), instance.OnLoadedEffect, k);
			}
		}
		return instance;
	}
	
	void OnEnable()
	{
		if(panel != null)
			panel.depth = PopupUtil.z + 5;
	}
}
