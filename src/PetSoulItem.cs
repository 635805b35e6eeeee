/*
 * Builds and drives one pet soul panel: a background panel with a title, a soul pool, a row of
 * eight star sprites, a progress label and a forge button. Pressing the button sends a
 * "sUpdatePetSoul" notification, and later setSoul calls push new level and value back into the
 * panel. When the value changes at the same level, a click glow plays. When the level changes, a
 * chain of asset loads and timed Invoke steps plays the level-up effect, flies a mote to the newly
 * filled star, and then repaints the stars. petUtils.isPlayingSoulEffect is set while these
 * effects run and cleared when they end; dispose tears everything down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// OnStart must run before setSoul, because setSoul writes to labels, dataObj and bggameObject that
/// OnStart creates.
/// </summary>
public class PetSoulItem:BasePanel
{
		private string titleUrl;	
		private UIAtlasSimpleBg soulSprite;

		private UIAtlasSimpleBg  backstarts;

		/// <summary>
		/// Stays -1 until the first setSoul; while it is -1, setSoul paints the stars directly and
		/// plays no effects.
		/// </summary>
		public int currentLvl =-1;

		private UISprite  coverBg;
		private UILabel		propertyLab;
	    private UILabel		scheduleLab;

	    private Button		forgeBtn;
	
		private Dictionary<string,System.Object> dataObj;
		private List<UISprite> listStar;
		private int thisType;

		/// <summary>
		/// OnStart fills this with ten names: entries 0–4 are the flying motes and entries 5–9 are
		/// the matching star bursts, indexed by level/8 and level/8+5.
		/// </summary>
		private List<string>	starFlyEffectName = new List<string>();
		private GameObject		content;
		public	GameObject		updateEffectGo;
    	public  GameObject		poolEffectGo;
		private GameObject		bggameObject;
   		private UIEffect[]  FireEffectGo = new UIEffect[4];       //火星效果
		private UIEffect RingEffectGo = null;
		private string RingEffect = "GUI_LX_ring";
		private UIAtlasSimpleBg titleText = null;
		private string strTitle = "";
		private string startUrl = "bluepoint";
		private string effectName = "GUI_LX_lvlUp";
     	/// <summary>
     	/// Removes the level-up effect; loadEffectComplete calls it so that a reload does not stack
     	/// a second copy.
     	/// </summary>
     	public void destroyEffectGo()
		{
			if(updateEffectGo!=null)
			{
				GameObject.Destroy(updateEffectGo);
				updateEffectGo = null;
			}
		}

		private string[] FireEffect = new string[]{"GUI_LX_fire_blue","GUI_LX_fire_purple","GUI_LX_fire_red"};
		/// <summary>
		/// Builds the four fire effects only when slot 0 is empty, so the colour from the first
		/// call is kept until destroyFire. They are placed 60 units right, left, below and above
		/// the centre.
		/// </summary>
		private void createFireEffect(int a)
		{
        	if(FireEffectGo[0]==null)
			{
				FireEffectGo[0] = UICreate.createEffect(bggameObject,UrlManager.ModelPath(FireEffect[a],"effects/petMount"),60,0,0,null);
				FireEffectGo[1] = UICreate.createEffect(bggameObject,UrlManager.ModelPath(FireEffect[a],"effects/petMount"),-60,0,0,null);
				FireEffectGo[2] = UICreate.createEffect(bggameObject,UrlManager.ModelPath(FireEffect[a],"effects/petMount"),0,-60,0,null);
				FireEffectGo[3] = UICreate.createEffect(bggameObject,UrlManager.ModelPath(FireEffect[a],"effects/petMount"),0,60,0,null);
			}		
		}
		
		private GameObject clickEffectGo;                 //点击时的光圈效果
		public  void destroyClickEffectGo()
		{
			if(clickEffectGo!=null)
			{
				GameObject.Destroy(clickEffectGo);
				clickEffectGo = null;
			}
		}

		/// <summary>
		/// Cancels the pending fly/show/hide steps before destroying the effects those steps touch.
		/// </summary>
		public void destroyFlyEffectGo()
		{
			CancelInvoke("delayFlyToStar");
	        CancelInvoke("delayShowStar");
	        CancelInvoke("delayHideStar");
			if(flyEffectGo!=null)
			{
				iTween.Stop(flyEffectGo);
				GameObject.Destroy(flyEffectGo);	
				flyEffectGo = null;
			}
			if(starEffectGo!=null)
			{
				GameObject.Destroy(starEffectGo);	
				starEffectGo = null;
			}

		}

		public  void destroyPoolEffectGo()
		{
			if(poolEffectGo!=null)
			{
				GameObject.Destroy(poolEffectGo);	
				poolEffectGo = null;
			}

		}
		public  void destroyBggameObject()
		{
			if(bggameObject!=null)
			{
				GameObject.Destroy(bggameObject);	
				bggameObject = null;
			}
		}

		private void destroyFire()
		{
			for(int i=0;i<4;i++)
			{
				if(FireEffectGo[i]!=null)
					GameObject.Destroy(FireEffectGo[i]);
			}
		}
		/// <summary>
		/// Cancels every pending timed step first, so none of them fires on an object that has
		/// already been destroyed. It then destroys the effects and releases the loaded effect
		/// bundles by their paths.
		/// </summary>
		public void dispose()
		{
	        CancelInvoke("delayFlyToStar");
	        CancelInvoke("delayShowStar");
	        CancelInvoke("delayHideStar");
	        CancelInvoke("delaySetEnable");
			if (soulSprite!=null) {
				soulSprite.Clean();
				soulSprite=null;
			}
			if (backstarts!=null) {
				backstarts.Clean();
				backstarts=null;
			}	
			coverBg = null;		
			destroyEffectGo();	
			destroyPoolEffectGo();
			destroyBggameObject();
			destroyClickEffectGo();
			destroyFlyEffectGo();
			destroyFire();	
			GameObject.Destroy(RingEffectGo);
			LoadManager.getInstance().removeResource(UrlManager.ModelPath(clickEffectName,"effects/petMount"));
			LoadManager.getInstance().removeResource(UrlManager.ModelPath(effectName,"effects/petMount"));
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_buttonHLight_Small","effects/petMount"));
			for(int i = 0;i<starFlyEffectName.Count;i++)
			{
				LoadManager.getInstance().removeResource(UrlManager.ModelPath(starFlyEffectName[i],"effects/petMount"));
			}
			starFlyEffectName.Clear();
		}

	    /// <summary>
	    /// The flag is cleared here so that a new panel does not start out blocked by an effect
	    /// left over from before.
	    /// </summary>
	    protected override void OnStart()
        {
			petUtils.isPlayingSoulEffect = false;
			starFlyEffectName.Clear();
			starFlyEffectName.Add("GUI_greenPointMotion");
			starFlyEffectName.Add("GUI_bluePointMotion");
			starFlyEffectName.Add("GUI_purplePointMotion");
			starFlyEffectName.Add("GUI_orangePointMotion");
			starFlyEffectName.Add("GUI_redPointMotion");
			starFlyEffectName.Add("GUI_chongWu_jingLian_green");
			starFlyEffectName.Add("GUI_chongWu_jingLian_blue");
			starFlyEffectName.Add("GUI_chongWu_jingLian_purple");
			starFlyEffectName.Add("GUI_chongWu_jingLian_yellow");
			starFlyEffectName.Add("GUI_chongWu_jingLian_red");
			// bggameObject gets its own UIPanel one depth above the pet window, so the pool,
			// stars, title and fire effects draw over the window.
			if(bggameObject==null)
			{
				bggameObject = UICreate.createGameObject(gameObject,0,0,0);
				bggameObject.name = "bggameObject";
				UIPanel panel = bggameObject.AddComponent<UIPanel>();
				panel.depth  = CutePetWindow.depth+1;
				panel.renderQueue = UIPanel.RenderQueue.StartAt;
				panel.startingRenderQueue = 3101;
			}
			if(backstarts==null)
			{
				backstarts = UICreate.createUIAtlasSimpleBg(bggameObject,UrlManager.ModuleAtlasPath("pet",startUrl,"uiatlas"),0,0,140,146,0f);
				backstarts.setDepth(3);
			}
			if (soulSprite==null){
				soulSprite = UICreate.createUIAtlasSimpleBg(bggameObject,UrlManager.ModuleAtlasPath("pet","poolBg","uiatlas"),0,0,215,350,0f);
				soulSprite.setDepth(1);
				
		    }
			PoolUp = UICreate.createUIAtlasSimpleBg(bggameObject,UrlManager.ModuleAtlasPath("pet","pool_up","uiatlas"),0,0,90,92,0f);
			PoolUp.depth = 5;
			
			titleText = UICreate.createUIAtlasSimpleBg(bggameObject,UrlManager.ModuleAtlasPath("pet",titleUrl,"uiatlas"),0,150,1,1,0f);
			titleText.pivot = UIWidget.Pivot.Center;
			titleText.depth =2;
			titleText.gameObject.transform.localPosition = new Vector3(0,150,0);
			titleText.SetDimensions(95,20);
			titleText.name = "titleText";
			
			content = UICreate.createGameObject(gameObject,0,0,0);
			content.transform.localPosition = new Vector3(-75,135,0);                     //移到左上角，便于飞行的时候方便飞到相应的星星		
			
			listStar = new List<UISprite>();
			dataObj = MountEvolutionConfig.getSoulConfig();

			scheduleLab =  UICreate.createLabel(gameObject,"0/100",0,0,100,30,20);
			scheduleLab.pivot = UIWidget.Pivot.Center;
			scheduleLab.depth = 2;
			scheduleLab.transform.localPosition = new Vector3(0,-50,0);
			propertyLab = UICreate.createLabel(gameObject,"",0,0,100,30,20);
			propertyLab.pivot = UIWidget.Pivot.Top;
			propertyLab.transform.localPosition = new Vector3(0,110,0);

			// Eight star slots; setStarIcon only swaps their sprite names, so this count must
			// match the loops that use 8.
			for(int i = 0;i<8;i++)
			{
				UISlicedSprite ss = NGUITools.AddWidget<UISlicedSprite>(content);
				ss.depth = 1;
				ss.pivot = UIWidget.Pivot.TopLeft;		
				ss.name = "Tempfeather" + i;
				ss.atlas = MyUISettings.atlas; 
				ss.spriteName = "petSoulStar0";
				ss.SetDimensions(22,22);
				// Stars sit 21 units apart starting at x = -5 inside content, so star 0 is at -5
				// and star 7 is at 142.
				ss.transform.localPosition = new Vector3(21*i -5,0,-0.01f);
				listStar.Add(ss);
			}

			
			forgeBtn = UICreate.createButton(gameObject,"button",0,0,125,60,24);
			// Uses the text from setBtnLabel if it was called before OnStart; otherwise the
			// default text is used.
			forgeBtn.setText( btnLabelStr == "" ?LanUtil.getValue("105413"):btnLabelStr);
			forgeBtn.setLocation(0,-135,-10);
			forgeBtn.setSize(104,52);


			forgeBtn.name = "forgeBtn"; 
			forgeBtn.onClick = sendForgeHandler;
			forgeBtn.setDepth(1);
			// Allows the button to repeat while it is held; sendForgeHandler stops the repeat when
			// it opens a confirmation dialog.
			forgeBtn.isCanContinueClick = true;
			transform.localScale = Vector3.one;
			checkNewBie();
	    }
	
		/// <summary>
		/// Shows the tutorial pointer on the forge button only for the panel named "tianSoul", and
		/// only while the guide is active.
		/// </summary>
		private void checkNewBie()
		{
			if(gameObject.name == "tianSoul" && NewBieUtil.IsGuiding())
				NewBieUtil.ShowGuiding(forgeBtn,NewBieUtil.GuideOver,1,0.01f);
		}
  		/// <summary>
  		/// Aborts any effect in progress before a new forge request, so the stale timed steps do
  		/// not run.
  		/// </summary>
  		private void stopAudioEffectHandler()
  		{
			CancelInvoke("delayFlyToStar");
	        CancelInvoke("delayShowStar");
	        CancelInvoke("delayHideStar");
	        CancelInvoke("delaySetEnable");
			AudioManager.stop("pet_forge");
			AudioManager.stop("pet_soulup");
			AudioManager.stop("pet_forge_star");


			// Because the animation is cut short, delayShowStar may not have run, so the stars are
			// repainted to the last known level here.
			if(currentLvl!=-1)
			{
				setStarIcon(currentLvl);
			}

			destroyEffectGo();
			destroyClickEffectGo();
			destroyFlyEffectGo();
  		}	

		/// <summary>
		/// With no pet selected, it only shows an alert.
		/// </summary>
		private  void sendForgeHandler(GameObject go)
		{
			
			bool hasClick = false;
			if(MountAndPetDataCenter.currentSelectPet == 0l)
			{
				OperateAlert.getInstance().show(LanUtil.getValue("105414"));
			}else
			{
				stopAudioEffectHandler();
				if(PetForgeSoul.getInstance().buySomething.Selected){
					yesHandler();
					hasClick = true;
				}else{
					// When gold is required and auto-buy is not ticked, a confirmation appears and
					// yesHandler runs only if the player accepts it.
					if(PetForgeSoul.getInstance().needMoney !=null && PetForgeSoul.getInstance().needMoney.need_gold >0)
					{
						MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("105495"),PetForgeSoul.getInstance().needMoney.need_gold),yesHandler,LanUtil.getValue("105494"));			
						
					}else{
						MountAndPetDataCenter.petForgeSoulAutoBuy = 0;
						AppFacade.getInstance().SendNotification("sUpdatePetSoul",thisType);		
						hasClick = true;	
					}
				}
				// The held-button repeat is stopped only when a dialog is waiting, so repeats do
				// not pile up behind it.
				if(!hasClick)
					forgeBtn.StopContinueClick();
			}
		}
 
		/// <summary>
		/// Sends the request with auto-buy set to 1 and marks the effect as playing.
		/// </summary>
		private void yesHandler()
		{
			petUtils.isPlayingSoulEffect = true;
			MountAndPetDataCenter.petForgeSoulAutoBuy = 1;
			AppFacade.getInstance().SendNotification("sUpdatePetSoul",thisType);	
	
		}		
		

  		/// <summary>
  		/// The soul value seen on the previous setSoul; -1 means no value has arrived yet.
  		/// </summary>
  		public int oldValue = -1;
  		
  		string clickEffectName = "";
  		
		/// <summary>
		/// Applies one server update. type 1 and type 2 pick their own label, threshold column,
		/// glow colour and fire colour, and any other type uses the third set. The effect and flag
		/// below fire only when both currentLvl and oldValue already hold earlier values and the
		/// value has changed.
		/// </summary>
		public  void setSoul(int lvl,int value,int type)
		{	
			// On the first call isChange stays false, so loading the panel never plays a forge or
			// level-up effect.
			bool isChange = false;
			if(oldValue!=-1)
				isChange = oldValue !=value;
			oldValue = value;			
			thisType = type;
			string nextValue = "";
  			if(RingEffectGo == null)
			{
        		RingEffectGo = UICreate.createEffect(bggameObject,UrlManager.ModelPath(RingEffect,"effects/petMount"),0,0,0,null);
			}			
			switch(type)
			{
				case 1:
					propertyLab.text = LanUtil.getValue("105419")+ value;
					nextValue = JsonUtil.getString(dataObj, lvl+".nextSoulValue.0");
					clickEffectName = "GUI_LX_shineBlue";
					createFireEffect(0);
					break;
				case 2:
					propertyLab.text = LanUtil.getValue("105420") + value;
					nextValue =JsonUtil.getString(dataObj, lvl+".nextSoulValue.1");
					clickEffectName = "GUI_LX_shinePurple";
					createFireEffect(1);
					break;
				default:
					propertyLab.text = LanUtil.getValue("105421")+ value;
					nextValue = JsonUtil.getString(dataObj, lvl+".nextSoulValue.2");
					clickEffectName = "GUI_LX_shineRed";
					createFireEffect(2);
					break;
			}	
			scheduleLab.text = value+"/"+nextValue;
			//如果值不变化的话，就不播这个效果	
			if(currentLvl!=-1 && isChange)
			{
				// A new level starts the long chain loadEffectComplete → loadFlyEffectComplete →
				// loadStarEffectComplete → delayFlyToStar → delayShowStar → delayHideStar. The
				// same level with a new value only replays the click glow.
				if(currentLvl!=lvl)		
				{
	 				if(clickEffectGo!=null)
	 				{
						clickEffectGo.SetActive(false);						
	 				}
					AudioUtil.playPetSoulUp();
					petUtils.isPlayingSoulEffect = true;
					// lvl is passed as the custom parameter, so each later callback in the chain
					// reads the new level from param.customParam.
					LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effectName,"effects/petMount"),loadEffectComplete,lvl);
					// This is a fallback that clears the playing flag after 10 seconds if the
					// chain never finishes; delayHideStar cancels it on normal completion.
					Invoke("delaySetEnable",10f);	
				}else
				{	
 					// The glow asset is loaded once; after that it is restarted by toggling it off
 					// and on.
 					if(clickEffectGo==null)
 					{
						LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(clickEffectName,"effects/petMount"),loadClickEffectComplete);
 					}else
 					{
 						clickEffectGo.SetActive(false);
 						clickEffectGo.SetActive(true);
 						AudioManager.play("pet_forge");
 					}
 					Invoke("delaySetEnable",1f);
				}
			}					
			// The pool surface moves from y = -110 when empty up to -10 when full. For example,
			// value 50 of 100 gives 50/100×100 - 110 = -60. nextValue must be numeric text for
			// Convert.ToInt32.
			float tempY = value/(float)(Convert.ToInt32(nextValue))*100 -110;	
			//第一次加载的时候还没有收到值
			if(poolEffectGo!=null)
			{
				poolEffectGo.transform.localPosition = new Vector3(poolEffectGo.transform.localPosition.x,tempY ,0f);			
			}
			// Only the first update paints the stars here. Later level changes repaint them in
			// delayShowStar, after the fly animation, or in stopAudioEffectHandler.
			if(currentLvl==-1)
			{
				setStarIcon(lvl);
			}

	        currentLvl = lvl;
		}
		
   		/// <summary>
   		/// Returns early if the button is gone by the time the load finishes. Otherwise it attaches
   		/// the highlight to the button and swaps the shader on its "plane 1" child.
   		/// </summary>
   		private void loadButtonEffectComplete(LoadParam param)
        {
			if(forgeBtn == null)return;
			buttonEffectGo = (GameObject)GameObject.Instantiate(param.assetbundle.Load(("GUI_buttonHLight_Small")));
			buttonEffectGo.transform.parent = forgeBtn.transform;
			buttonEffectGo.transform.localScale = new Vector3(1f,1.2f,1f);
			buttonEffectGo.transform.eulerAngles = new Vector3(45,180f,180);
			buttonEffectGo.transform.localPosition = new Vector3(0f,2,0f);
			Transform trans = buttonEffectGo.transform.Find("plane 1");
			if(trans != null)
			{
				GameObject childGo = trans.gameObject;
				MeshRenderer ren = childGo.GetComponent<MeshRenderer>();
				if(ren==null)
				{
					ren = childGo.AddComponent<MeshRenderer>();
				}
				ren.renderer.material.shader = Shader.Find("Custom/Particles/Alpha Blended_4k") ;
			}
		}
  		/// <summary>
  		/// The first lvl%8 stars show tier lvl/8+1 and the rest show tier lvl/8. For example, lvl
  		/// 11 gives three "petSoulStar2" and five "petSoulStar1", and lvl 16 gives eight
  		/// "petSoulStar2".
  		/// </summary>
  		private void setStarIcon(int lvl)
		{
			string tempSprite = "petSoulStar"; 
			for(int i =0;i<8;i++)
			{
				if(i < lvl%8)
				{
					listStar[i].spriteName = tempSprite+(lvl/8 + 1);
				}else
				{
					listStar[i].spriteName = tempSprite+(lvl/8);
				}
			}
		}
		/// <summary>
		/// This is the single point that releases the playing flag, whether it is reached by a
		/// timer or called directly.
		/// </summary>
		private void delaySetEnable()
		{
			//修改为可点击状态
			petUtils.isPlayingSoulEffect = false;
		}
		
  		/// <summary>
  		/// bgName is not read. The pool effect loads with its own name as the custom parameter, so
  		/// the callback knows which asset to instantiate.
  		/// </summary>
  		public  void loadSoulPoolEffect(string effectName,string bgName)
		{
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effectName,"effects/petMount"),poolEffectComplete,effectName);
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_buttonHLight_Small","effects/petMount"),loadButtonEffectComplete);
		}
		/// <summary>
		/// 加载中效果
		/// </summary>
		/// <param name="param">Parameter.</param>
        private void poolEffectComplete(LoadParam param)
        {
			// The old pool effect is destroyed first, so repeated loads keep only one pool effect.
			destroyPoolEffectGo();
			string tempString = (string)param.customParam;
			poolEffectGo = (GameObject)GameObject.Instantiate(param.assetbundle.Load((tempString)));
			poolEffectGo.transform.parent = transform ;
			poolEffectGo.transform.localScale = new Vector3(1f,1f,1f);					
			poolEffectGo.transform.eulerAngles = new Vector3(0,0,0);
 			// Starting at y = -110 matches the empty level that setSoul uses when it repositions
 			// the pool.
 			poolEffectGo.transform.localPosition = new Vector3(0f,-110f,0f);
			EffectUitl.resetShader(poolEffectGo.transform);
			LoadManager.getInstance().removeResource(param.url);
		}
		
		/// <summary>
		/// 加载中效果
		/// </summary>
		/// <param name="param">Parameter.</param>
        private void loadClickEffectComplete(LoadParam param)
        {
			destroyClickEffectGo();
			clickEffectGo = (GameObject)GameObject.Instantiate(param.assetbundle.Load((clickEffectName)));
			clickEffectGo.name = "clickEffectGo";
			clickEffectGo.transform.parent = transform ;
			clickEffectGo.transform.localScale = new Vector3(1f,1f,1f);							
			clickEffectGo.transform.eulerAngles = new Vector3(0,0,0);
 			clickEffectGo.transform.localPosition = new Vector3(0f,0f,0f);
 			LoadManager.getInstance().removeResource(param.url);
			AudioManager.play("pet_forge");
		}


		private void loadEffectComplete(LoadParam param)
        {
			destroyEffectGo();
			updateEffectGo = (GameObject)GameObject.Instantiate(param.assetbundle.Load((effectName)));
			updateEffectGo.name = "updateEffectGo";
			updateEffectGo.transform.parent = transform ;
			updateEffectGo.transform.localScale = new Vector3(1f,1f,1f);					
			updateEffectGo.transform.eulerAngles = new Vector3(0,0,0);
 			updateEffectGo.transform.localPosition = new Vector3(0f,0f,0f);
 			LoadManager.getInstance().removeResource(param.url);
			EffectUitl.resetShader(updateEffectGo.transform);
			// The new level passed from setSoul selects the mote colour. For example, level 11
			// gives 11/8 = 1, which is "GUI_bluePointMotion".
			int newLevel = (int)param.customParam;
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(starFlyEffectName[newLevel/8],"effects/petMount"),loadFlyEffectComplete,newLevel);
		}

		GameObject flyEffectGo;
		GameObject starEffectGo;
		GameObject buttonEffectGo;
		private UIAtlasSimpleBg PoolUp;
        /// <summary>
        /// The mote is created hidden under content and is only shown when delayFlyToStar starts
        /// moving it.
        /// </summary>
        private void loadFlyEffectComplete(LoadParam param)
        {
			int newLevel = (int)param.customParam;
			destroyFlyEffectGo();
			
			flyEffectGo = (GameObject)GameObject.Instantiate(param.assetbundle.Load((starFlyEffectName[newLevel/8])));
			flyEffectGo.name= "flyEffectGo";
			flyEffectGo.SetActive(false);
			flyEffectGo.transform.parent = content.transform ;
			flyEffectGo.transform.localScale = new Vector3(1f,1f,1f);	
			flyEffectGo.transform.eulerAngles = new Vector3(0,0,0);
 			// In panel space this is about (5, -5), because content is offset by (-75, 135), so
 			// the mote starts near the centre.
 			flyEffectGo.transform.localPosition = new Vector3(80,-140,0f);
 			LoadManager.getInstance().removeResource(param.url);
			EffectUitl.resetShader(flyEffectGo.transform);

			// The star burst uses the same colour tier, five entries further into the list.
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(starFlyEffectName[newLevel/8+5],"effects/petMount"),loadStarEffectComplete,newLevel);
		}
		
        /// <summary>
        /// Places the hidden star burst over the star that the level just filled.
        /// </summary>
        private void loadStarEffectComplete(LoadParam param)
        {	
			int newLevel = (int)param.customParam;
			if(starEffectGo!=null)
			{
				GameObject.Destroy(starEffectGo);	
				starEffectGo = null;
			}
			starEffectGo = (GameObject)GameObject.Instantiate(param.assetbundle.Load((starFlyEffectName[newLevel/8+5]),typeof(GameObject)));
			starEffectGo.name = "starEffectGo";
			starEffectGo.SetActive(false);
			starEffectGo.transform.parent = content.transform;
			starEffectGo.transform.localScale = new Vector3(1f,1f,1f);	
			starEffectGo.transform.eulerAngles = new Vector3(0,0,0);
			// This maps the level to the last filled star. For example, currentLvl 11 gives 11%8 =
			// 3, then index 2. currentLvl 16 gives 0, which becomes 8, then index 7, the last
			// star.
			int starIndex = currentLvl%8;
			//如果正好满8个就显示第8个，显示过去
			if(starIndex==0)
				starIndex = 8;
			starIndex--;
			if(starIndex >= 0 && starIndex < 8)
			{
	 			starEffectGo.transform.localPosition = listStar[starIndex].transform.localPosition + new Vector3(7,-10,0);
				EffectUitl.resetShader(starEffectGo.transform);
	 			LoadManager.getInstance().removeResource(param.url);	
				// The level-up effect plays for 1.8 seconds before the mote starts to fly.
				Invoke("delayFlyToStar",1.8f);
			}else
			{
				starEffectGo.gameObject.SetActive(false);
			}
		}
		private void delayFlyToStar()
		{

			//当前星星满了后，就会请求出错，所以request为null
			if(updateEffectGo==null || flyEffectGo ==null)return;
			updateEffectGo.SetActive(false);
			flyEffectGo.SetActive(true);

			// The mote moves for 2 seconds in content-local space; islocal matters here because
			// the star positions are local to content.
			Hashtable h = new Hashtable();
			h["time"] =2f;
			h["islocal"]=true;
			int starIndex = currentLvl % 8 ;
			//如果正好满8个就显示第8个，飞过去
			if(starIndex==0)
				starIndex = 8;
			starIndex -- ;
			// It uses the same star index as loadStarEffectComplete, with a slightly different
			// offset to land on the burst.
			h["position"] = listStar[starIndex].transform.localPosition + new Vector3(8,-12,0);
			iTween.MoveTo(flyEffectGo, h);
			
			Invoke("delayShowStar",2f);
	
		}
		
		/// <summary>
		/// Runs when the 2-second flight ends. It swaps the mote for the star burst and only now
		/// shows the new level in the star sprites.
		/// </summary>
		private void delayShowStar()
		{
			iTween.Stop(flyEffectGo);
			flyEffectGo.SetActive(false);
			
			starEffectGo.SetActive(true);
			AudioManager.play("pet_forge_star");
			Invoke("delayHideStar",1.5f);	
			setStarIcon(currentLvl);
			
		}
		/// <summary>
		/// The normal end of the chain: it cancels the 10-second fallback and releases the flag
		/// straight away.
		/// </summary>
		private void delayHideStar()
		{
 			CancelInvoke("delaySetEnable");
			starEffectGo.SetActive(false);
			
			delaySetEnable();
		}




		/// <summary>
		/// Hides the level-up and click effects without destroying them, so they can be shown
		/// again.
		/// </summary>
		public void resetData()
		{
			if(updateEffectGo!=null)
			{
				updateEffectGo.SetActive(false);
			}
			if(clickEffectGo!=null)
			{
				clickEffectGo.SetActive(false);
			}
			
		}

		private string btnLabelStr = "";
		/// <summary>
		/// The button text is always taken from key 110248. labelStr only selects the star and
		/// title art, by matching one of three localized names.
		/// </summary>
		public void setBtnLabel(string labelStr)
		{
			// If forgeBtn does not exist yet, OnStart applies this text when it creates the
			// button.
			btnLabelStr = LanUtil.getValue(110248);
			if(forgeBtn!=null)
			{
				forgeBtn.setText(btnLabelStr);
			}
			// titleUrl is read only in OnStart, so the title art follows this call only when it
			// comes before OnStart.
			if(labelStr == LanUtil.getValue(110249))
			{
				startUrl = "bluepoint";
				titleUrl = "heaven";
			}
			if(labelStr == LanUtil.getValue(110250))
			{
				startUrl = "purplepoint";
				titleUrl = "earth";
			}
			if(labelStr == LanUtil.getValue(110251))
			{
				startUrl = "redpoint";
				titleUrl = "life";
			}

			// The star backdrop already exists after OnStart, so it is re-pointed to the chosen
			// atlas here.
			if(backstarts!=null)
				backstarts.Url = UrlManager.ModuleAtlasPath("pet",startUrl,"uiatlas");
		}

}
