/*
 * Runs the cloak carving window. OnStart starts a coroutine that waits until PiFengWindow has
 * finished updating and has a loaded model, then calls initUI. initUI builds the bag item list,
 * the backgrounds, the force label, a link to the compound window and five holes, and replays the
 * cached clothInfo. The mediator then calls rUpgrade, which caches the new list, refreshes each
 * listed hole, rebuilds the item list and recomputes force as the sum over holes that hold an
 * item.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using System.Collections;
using AssemblyCSharp;
using UnityEngine;


public class CarvingWindow : Window
{
	public static CarvingWindow instance;

	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private List<CarvingHole> holeList = new List<CarvingHole>();
	private DragList dragList;
	private UILabel lblForce;
	private UILabel upgradeSL;
	
	/// <summary>
	/// These are five (x, y) positions, indexed by hole index 0 to 4.
	/// </summary>
	private int[,] points = new int[,]{
		{199,-207},{488,-207},{199,-419},{488,-419},{343,-313}	
	};

	protected override void OnStart ()
	{
		instance = this;

		StartCoroutine(updateUI());

		AppFacade.getInstance().RegisterMediator(new CarvingMediator(this));

		setSize(978,510);
	}
	private IEnumerator updateUI()
	{
		// This checks once per frame. initUI runs only after both conditions hold.
		while (!PiFengWindow.GetInstance().updateUI || PiFengWindow.GetInstance().pifengModel.pifeng == null) {
			yield return 0;
		}

		initUI ();
		
	}
	
	private void initUI()
	{
		var itemlist = new List<System.Object>();
		//遍历道具
		for (int i = 1; i < 6; i++) 
		{
			for (int j = 1; j < 10; j++) 
			{
				var itemId = string.Format("201600{0}0{1}",i,j);
				var itemVo = PackListUtil.getInstance().getVoInBag(itemId);
				if(itemVo.counts > 0) 
				{
					itemlist.Add(itemVo);   
				}
			}
		}
		itemlist.Sort(new CarvingSort());//排序
		dragList = new DragList(this.gameObject,new Vector4(80,-170,280,444),DragList.Horizontal,"dragList");
		dragList.setCell<CarvingItemCell>(110,270,1,1,82,0);
		dragList.setLocation(735,-155,-2);
		dragList.setBarVisible(false);
		dragList.depth = getParentDepth()+1;
		dragList.setListData(itemlist);
		
		
		var leftBg = UICreate.createUISprite (gameObject, "defaultBaseboard1", 350, -330);
		leftBg.SetDimensions (626, 470);
		var leftBg_inner = UICreate.createUISprite (gameObject, "defaultBaseboard14", 350, -321);
		leftBg_inner.SetDimensions (600, 430);
		var rightBg = UICreate.createUISprite (gameObject, "defaultBaseboard10", 817, -330);
		rightBg.SetDimensions (288, 470);

		var carving_bg = UICreate.createSimpleBg (imageContain,UrlManager.GetImagesPath("pifeng/carving_bg.png"), 351, -335);

		var forceBg = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("artifact","force"), 99, -130);
		forceBg.depth = 1;
		cleanList.Add(forceBg);

		lblForce = UICreate.createLabel (forceBg.gameObject, "0", 37,-3);
		lblForce.fontSize = 28;
		lblForce.spacingX = 2;
		lblForce.applyGradient=true;
		lblForce.gradientTop =new Color32(240, 232, 85, 255);
		lblForce.gradientBottom = new Color32(218, 141, 30, 255);
		lblForce.name = "lblForce";
		lblForce.depth = 1;
		
		upgradeSL = UICreate.createLabel(gameObject,LanUtil.getValue(112402), 65, -553);
		upgradeSL.fontSize = 20;
		upgradeSL.color = new Color(100.0f/255,58.0f/255,31.0f/255);
		
		var slcollider = upgradeSL.gameObject.AddComponent<BoxCollider> ();
		slcollider.size = new Vector3 (upgradeSL.width, upgradeSL.height);
		slcollider.center = new Vector3 (40, 0, 0);
		UIEventListener.Get (slcollider.gameObject).onClick = go => 
		{
			// If the compound function is open, this sets its default tab to 4, opens it, and
			// closes both cloak windows.
			if (MainWinUtil.IsOpenedFunction ("CompoundWindow")) 
			{
				CompoundWindow.defaultType = 4;
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("CompoundWindow",0, ModuleParam.ACTION_AUTO));
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PiFeng",0, ModuleParam.ACTION_CLOSE));
				AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PiFengCarving",0, ModuleParam.ACTION_CLOSE));
			}
		};
		
		var lockEffectList = new List<int> (); 

		// Config keys hole.0 to hole.4 match the zero-based hole indexes passed to initUI.
		for (int i = 0; i < 5; i++) {
			var unlockLvl = AssemblyCSharp. JsonUtil.getInt( PiFengUtil.getConfig (),"hole."+i+".unlockLvl");
			lockEffectList.Add(unlockLvl);
		}

		for (int i = 0; i < 5; i++) 
		{
			var carvingHole = UICreate.create<CarvingHole> (gameObject, points[i, 0], points[i, 1]);
			carvingHole.name = "hole" + i;
			carvingHole.initUI (i, lockEffectList [i]);
			holeList.Add (carvingHole);
		}
		
		// This replays the last known inserts so that reopening the window shows the holes already
		// filled.
		if(PiFengWindow.clothInfo != null && PiFengWindow.clothInfo.Count > 0)
		{
			this.rUpgrade(PiFengWindow.clothInfo);
		}

		// The cloak model is hidden while this window is open. destroy shows it again.
		PiFengWindow.GetInstance ().hideModel ();
	}

	public override void destroy ()
	{
		// Removing the mediator first stops responses from reaching this window after it is
		// destroyed.
		AppFacade.getInstance ().RemoveMediator (CarvingMediator.NAME);
		base.destroy ();

		if (PiFengWindow.GetInstance () != null)
			PiFengWindow.GetInstance ().showModel ();
	}
	
	
	/// <summary>
	/// The incoming index is 1-based, so index 1 refreshes holeList[0]. initUI must already have
	/// created the holes. Holes missing from obj are not cleared here.
	/// </summary>
	internal void rUpgrade(List<Proto.ClothInsertInfo> obj)
	{
		PiFengWindow.clothInfo = obj;
		for(int i = 0; i < obj.Count; i++)
		{
			int index = obj[i].index - 1;
			holeList[index].refresh(obj[i]);
		}
		reFreshDragList();
		lblForce.text=getForce().ToString();
	}
	
	private void reFreshDragList()
	{
		var itemlist = new List<System.Object>();
		//遍历道具
		for (int i = 1; i < 6; i++) 
		{
			for (int j = 1; j < 10; j++) 
			{
				var itemId = string.Format("201600{0}0{1}",i,j);
				var itemVo = PackListUtil.getInstance().getVoInBag(itemId);
				if(itemVo.counts > 0) 
				{
					itemlist.Add(itemVo);   
				}
			}
		}
		itemlist.Sort(new CarvingSort());
		dragList.setListData(itemlist);
		
		lblForce.text=getForce().ToString();
	}
	/// <summary>
	/// index is zero-based here, unlike the index in rUpgrade.
	/// </summary>
	public void onCarvingOut(int index)
	{
		holeList[index].carvingOut();
		lblForce.text=getForce().ToString();
		
	}

	//铸印之力
	private int getForce()
	{
		// The sum is kept as a double and truncated to int at the end. Empty holes add nothing.
		double force=0;
		if(holeList.Count >0)
		{
			for (var i = 0; i < holeList.Count; i++) 
			{
				var vo = holeList[i].vo;
				
				if(holeList[i].vo==null)
				{
					continue;
				}
				
				force += InstrumentUtil.GetInstance().GetSumForce(holeList[i].vo);
				
			}
			return (int)force;
		}
		
		return 0; 
	}
}
