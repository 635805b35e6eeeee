/*
 * A character that follows a UserPlayer owner; assigning owner registers it as a follower. After
 * the body loads, it releases earlier mount effects and applies visibility. It then loads each
 * effect listed under the model's petPoint config, and loadMountEffect attaches each one under a
 * named bone. initTitle creates the name and title child, which updateDisplayName refreshes
 * through a frame timer. The movement helpers build paths and pass them to walking, and the
 * visibility overrides show or hide the label and the avatar together.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


namespace AssemblyCSharp
{
	public class Pet : AnimalPlayer,IFollower
	{

		/// <summary>
		/// Empty, so pets get no box collider.
		/// </summary>
		protected override void initBoxCollider(){}
	
	
		
		
		protected PetTitleAndName titleAndname;
		protected GameObject go;

		public override void initTitle ()
		{
			// Requires _avatar to have a root/name child; otherwise Find returns null and
			// .gameObject throws.
			go = UICreate.createGameObject( _avatar.transform.Find("root/name").gameObject, 0, 0, 0 );
			go.name = "petNameAndTitle";
			titleAndname = go.AddComponent<PetTitleAndName>();
			go.transform.localPosition = Vector3.zero;
			go.transform.rotation = Direction2D.TITLE_RATATION;
		}
		
		public override void initBody(){
			base.initBody();
		}

		public override void loadBodyComplete(LoadParam param){	
			// Releases the previous effect URLs before a reload, so they don't build up.
			clearMountEffect();
			base.loadBodyComplete(param);
			setPerformanceVisible(performancePriority);
			// Each entry is a list of [point, effectName]; for example ["p1","fxA"] loads the
			// bundle for fxA and attaches it under bone p1.
			List<object> attachList = JsonUtil.getMiniObject(MountEvolutionConfig.getPetConfig(), model_src+".petPoint") as List<object>;
			if(attachList != null)
			{
				List<object> petPointArr;
				int attachListLen = attachList.Count;
				
				string effectName;
				string url;
				for(int i=0;i<attachListLen;i++)
				{
					petPointArr = attachList[i] as List<object>;
					effectName = petPointArr[1].ToString();
					// An empty effect name leaves that point without an effect.
					if(effectName != "")
					{
						Dictionary<string, string> param1 = new Dictionary<string, string>();
						param1["effectName"] = effectName;
						param1["effectPoint"] = petPointArr[0].ToString();
						url = UrlManager.ModelPath(effectName,"mounts/effects");
						// Recorded so that clearMountEffect can release the URL on the next load
						// or on dispose.
						if(mountUnloadList == null) mountUnloadList = new List<string>();
						mountUnloadList.Add(url);
						LoadManager.getInstance().LoadSceneUnity3d(url, loadMountEffect, param1 , null,null,2);
					}
				}
			}
		}

		public void loadMountEffect(LoadParam param){
			// The load callback ignores results with missing parameters, a missing bundle or a
			// missing avatar.
			if(param == null || param.customParam == null || param.assetbundle == null)
				return;
			Dictionary<string, string> customParam = param.customParam as Dictionary<string, string>;
			if( customParam==null || !customParam.ContainsKey("effectPoint") || !customParam.ContainsKey("effectName")){
				return;
			}
			string effectPoint = customParam["effectPoint"];
			string effectName = customParam["effectName"];
			if(effectPoint==null || effectName==null || _avatar== null)
				return;
			Transform spEffect = _avatar.transform.Find("root/root_renwu/"+effectPoint);
			if(spEffect==null)
				return;
			GameObject model = (UnityEngine.Object.Instantiate(param.assetbundle.Load(effectName, typeof(GameObject)))) as GameObject;
			if(model == null)
				return;
			model.name = effectName;
			model.transform.parent = spEffect;
			model.transform.localScale = Vector3.one;
			model.transform.localPosition = Vector3.zero;
			model.transform.localRotation = new Quaternion(0,0,0,0);
			
			EffectUitl.resetShader(model.transform);
			LoadManager.getInstance().removeResource(UrlManager.ModelPath(effectName, "mounts/effects"));
		}

		/// <summary>
		/// Set to null by dispose, which is why clearMountEffect checks for null.
		/// </summary>
		private List<string> mountUnloadList = new List<string>();
		private void clearMountEffect(){
			if(mountUnloadList != null){
				int mountListLen = mountUnloadList.Count;
				for (int i = 0; i < mountListLen; i++) {
					LoadManager.getInstance().removeResource(mountUnloadList[i]);
				}
				mountUnloadList.Clear();
			}
		}

		private UIAtlasSimpleBg effectImage;
		public void PlayerEffect(string effectId){
			if(_avatar== null)
				return;
			// Each call creates a new sprite and replaces effectImage, so the direction setter
			// rotates only the latest one.
			effectImage =  UICreate.create<UIAtlasSimpleBg>(_avatar.transform.Find("root/name").gameObject, 0, 0, 0.5f );
			effectImage.name = "effectImage";
			effectImage.MakePixelPerfect();
			effectImage.Url = UrlManager.ModuleAtlasPath("petEffects", effectId);
			effectImage.transform.rotation = Direction2D.TITLE_RATATION;
			effectImage.gameObject.AddComponent<VipItemFly>();
			// Flies the sprite to local (0,0,200) over one second; iTween sends the SwithOutEnd
			// message to that GameObject when done.
			iTween.MoveTo(effectImage.gameObject, iTween.Hash("position", new Vector3(0f,0f,200f), "time", 1, "islocal",true,"oncomplete", "SwithOutEnd"));
		}


		
		/// <summary>
		/// standBy subtracts this from data.px; at 0 the x stays unchanged.
		/// </summary>
		private int distanceFromMaster = 0;

		public override void updateDisplayName( string value = ""){
			// The value argument is ignored; onTimer reapplies the name from anData.
			FrameTimerManager.getInstance().add(10,1, onTimer);	
		}
		private UserPlayer _owner;

		public override void attack (AttackVO vo)
		{
			base.attack (vo);
			stopWalking();
		}

		private void onTimer(){
			if(titleAndname!=null){
				titleAndname.setTitleAndName(anData as PetData);
			}
		}

		/// <summary>
		/// Empty interface handlers; MyPet supplies the behaviour.
		/// </summary>
		public  void onTargetDead (AnimalPlayer leader){}
		public  void onTargetGone (AnimalPlayer leader){}
		
		public void onTargetMoved(AnimalPlayer animal){}

		public void moveTo( Vector2 endPoint ){
			changePath();
			ArrayList path = MoveUtil.gotoPoint(targetTilePoint, endPoint);
			if(path!=null){
				// Drops the first returned point before walking.
				path.RemoveAt(0);
				moveRoleByPath(path);
			}

		}
		
		public void walkTo(int x,int y)
		{
			changePath();
			ArrayList path = new ArrayList();
			// A single target point, with no pathfinding.
			path.Add(new Vector2(x,y));
			moveRoleByPath(path);
		}

		public void moveRoleByPath(ArrayList path){
			if(path != null && path.Count>0){
				walking(path);
			}
		}
	
		
		public void standBy(){
			// Clears any pending path before placing the pet at its own data point with its
			// owner's direction.
			walkingPath.Clear();
			direction = owner.direction;
			int x = data.px - distanceFromMaster;
			int y = data.py;
			setTitlePoint(x,y);
			updateInView();
		}
		
		public UserPlayer owner {
			get {
				return this._owner;
			}
			set {
				_owner = value;
				// Assigning null does not call removeFollower; MyPet.dispose calls it itself.
				if (value != null) {
					this._owner.addFollower(this);
				}		        
			}
		}
		
		public override int direction
    	{
			get
			{
				return base.direction;
			}
        	set 
			{
				// With no avatar the new direction is dropped; go must already exist from
				// initTitle.
				if(_avatar)
                {
					base.direction = value;
	
	                go.transform.localPosition = Vector3.zero;
	                go.transform.rotation = Direction2D.TITLE_RATATION;

					if(effectImage != null ){
						effectImage.transform.rotation = Direction2D.TITLE_RATATION;
					}
                }
            }
        }

		public override ThingData data
		{
			get
			{
				return base.data;
			}
			set
			{
				base.data=value;
			}
		}

		public override void setPerformanceVisible(int visible)
		{
			// With the pet shield on, only ZERO_PRIORITY gets through, so pets can be hidden but
			// not shown.
			if (SettingData.getInstance().VoData.isShieldPet && visible != SettingControl.ZERO_PRIORITY)
				return;
			base.setPerformanceVisible(visible);
			
			if (visible == SettingControl.ZERO_PRIORITY)
			{
				if(titleAndname!=null){
					titleAndname.gameObject.SetActive(false);
				}
				if(_avatar){
					_avatar.SetActive(false);
				}
			}
			else
			{
				if(titleAndname!=null){
					titleAndname.gameObject.SetActive(true);
				}
				if(_avatar){
					_avatar.SetActive(true);
				}
			}
		}

		public override void SetWatchingStatue()
		{
			base.SetWatchingStatue ();
			if (ThingUtil.isWatchStatue)
			{
				if(titleAndname!=null){
					titleAndname.gameObject.SetActive(false);
				}
				if(_avatar){
					_avatar.SetActive(false);
				}
			}
			else
			{
				if(titleAndname!=null){
					titleAndname.gameObject.SetActive(true);
				}
				if(_avatar){
					_avatar.SetActive(true);
				}
			}
		}

		public override void dispose() {
			// Releases the model resource only when both srcCid and category are non-empty.
			if(data != null && data.srcCid != "" && data.category != "")
				LoadManager.getInstance().removeResource(UrlManager.ModelPath(data.srcCid, data.category));
			base.dispose();
			clearMountEffect();
			mountUnloadList = null;
		}
	}
}
