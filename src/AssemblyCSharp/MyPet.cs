/*
 * Moves the player's own pet along with its owner. When the owner moves, onTargetMoved does one of
 * two things. If either the pet or the owner is out of view, standBy places the pet. Otherwise
 * CalDistance copies the shared player walking path, petWalk drops any point equal to the last two
 * points of the full walked path, walks the rest and sends it out as "sPetMove". A frame timer
 * added after the body loads stops the pet within 150 units of its owner, and dispose removes that
 * timer.
 */
using System;
using UnityEngine;
using System.Collections;


namespace AssemblyCSharp
{
	public class MyPet : Pet,IFollower
	{
		/// <summary>
		/// Last self-effect shield setting applied, so setPerformanceVisible can return early while
		/// it is unchanged.
		/// </summary>
		private bool isShieldSelfEffect = false;
		public override void loadBodyComplete(LoadParam param)
		{
			if(isLoading == false){
				return;
			}
			base.loadBodyComplete(param);
			// The same checkDistance delegate is removed in dispose.
			FrameTimerManager.getInstance().add(3,0, checkDistance);
		}
		
		public new void onTargetGone (AnimalPlayer leader)
		{
			base.onTargetGone (leader);
		}
		
		public new void onTargetDead (AnimalPlayer leader)
		{
			base.onTargetDead (leader);
		}
		
		private void checkDistance(){
			// For example, with the pet at (0,0) and the owner at (100,0) the distance is 100, so
			// a moving pet stops.
			if(isMove() && MathUtil.getDistanceByTwoPoint( currentPoint,owner.currentPoint) < 150){
				stopMove();
			}
		}
		
		/// <summary>
		/// MyPet lists IFollower again, so interface calls map to these new methods rather than
		/// Pet's empty ones.
		/// </summary>
		public new void onTargetMoved (AnimalPlayer animal)
		{
			base.onTargetMoved (animal);
			if(!inView || !owner.inView)	{
				standBy();
			}				
				else
				CalDistance();
		}
		
		private ArrayList pathArr;
		public void CalDistance(){
			if(GlobalVar.playerWalkingPath!=null && GlobalVar.playerWalkingPath.Count > 0)
			{
				if(GlobalVar.canPetMove == true)
				{
					// Each copy needs canPetMove to be true and then clears it.
					GlobalVar.canPetMove = false;
					// ArrayList.Clone is a shallow copy, so the shared list itself is not changed
					// here.
					pathArr = (ArrayList)GlobalVar.playerWalkingPath.Clone();
					if(pathArr!=null && pathArr.Count>1)
					{
						changePath();
						petWalk(pathArr);
					}
				}
			}
		}

		private void petWalk(ArrayList arr)
		{
			if(GlobalVar.allPlayerWalkingPath == null)
			{
				return;
			}
			int length = GlobalVar.allPlayerWalkingPath.Count;
			if(length < 2)
			{
				return;
			}
			//取现有数组的最后2个元素与之前走过的坐标点进行对比
			ArrayList newArr = new ArrayList();
			for(int i= 0; i< arr.Count; i++)
			{
				// With an all-path ending in (5,5),(6,5) and arr [(4,5),(5,5),(6,5)], newArr
				// becomes [(4,5)]; boxed Vector2 Equals compares values.
				if(!GlobalVar.allPlayerWalkingPath[length-1].Equals(arr[i]) && !GlobalVar.allPlayerWalkingPath[length-2].Equals(arr[i]) )
				{
					newArr.Add(arr[i]);
				}
			}
			if(newArr.Count > 0)
			{
				walking(newArr);
				moveToServer(newArr);
			}
		}

		//向服务器发送移动点
		private void moveToServer(ArrayList pointArr)
		{
			Hashtable param = new Hashtable();
			param["pointArr"] = pointArr;
			param["toward"] = direction;
			AppFacade.getInstance().SendNotification("sPetMove",param);
		}

		public override void setPerformanceVisible(int visible)
		{
			// The visible argument is not read; only a change in the setting does anything.
			if( SettingData.getInstance().VoData.isShieldSelfEffect == isShieldSelfEffect){
				return;
			}
			isShieldSelfEffect = SettingData.getInstance().VoData.isShieldSelfEffect;
			if(SettingData.getInstance().VoData.isShieldSelfEffect){
				if(titleAndname!=null){
					titleAndname.gameObject.SetActive(false);
				}
				if(_avatar){
					_avatar.SetActive(false);
				}
			}else{
				if(titleAndname!=null){
					titleAndname.gameObject.SetActive(true);
				}
				if(_avatar){
					_avatar.SetActive(true);
				}
			}
			// With no avatar the flag resets to false, so a later call with the shield on is
			// applied again.
			if(_avatar == null){
				isShieldSelfEffect = false;
			}
		}


		public override void dispose ()
		{
			if(owner != null) {
				owner.removeFollower(this);
				owner.pet = null;
			}
			base.dispose ();
			FrameTimerManager.getInstance().remove( checkDistance );
		}
	}
}
