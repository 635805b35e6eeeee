/*
 * Keeps a player, mount and wing Animator in step by writing one action code into each one's
 * "action" integer parameter. SetAction is the single entry point. It maps the code to simpler
 * mount and wing values and, when a mount is present, encodes the player state as
 * step*1000+action. SetActionState may then override that state from the mount's name or the mount
 * evolution config before writing it. SetMount and SetWing replay curAction so that a newly
 * attached animator takes up the current state at once.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp {
	public class AnimatorControl {

		private Animator playerAnimator;
		private Animator mountAnimator;
		private Animator wingAnimator;

		private string mountCid;

		private int curAction = 0;
		private int curActionState = -1;

		private int mountAction = -1;
		private int wingAction = -1;

		/// <summary>
		/// Read once per instance from the "otherAnimation" entry of the mount evolution config.
		/// SetActionState searches it with a boxed long, so entries match only when they are stored
		/// as long values.
		/// </summary>
		private List<object> otherAnimationList = JsonUtil.getMiniObject (MountEvolutionConfig.getConfig ()
			, "otherAnimation") as List<object>;
		
		public AnimatorControl(GameObject obj) {
			this.playerAnimator = this.GetAnimator (obj);
		}

		public void SetPlayer(GameObject player){
			this.playerAnimator = this.GetAnimator (player);
		}

		public void SetMount(GameObject mount){
			if (mount != null)
				this.mountCid = mount.name;
			else
				this.mountCid = null;
			
			this.mountAnimator = this.GetAnimator (mount);
			this.SetAction (this.curAction, 1, false);
		}

		public void SetWing(GameObject wing){
			this.wingAnimator = this.GetAnimator(wing);
			this.SetAction (this.curAction, 1, false);
		}

		private Animator GetAnimator(GameObject obj) {
			if (obj == null)
				return null;

			Animator animator = obj.GetComponent<Animator> ();
			if (animator == null) {
				return null;
			}
			// Root motion is turned off so clips cannot move the object's transform themselves.
			animator.applyRootMotion = false;
			return animator;
		}

		public void SetAction(int action, int step = 1, bool isForce = false) {
			int newAction = action;

			switch (action) {
				case 0:
				case 1:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 151:
					GameWorld.isAutoSelectThing = true;
					if (this.mountAnimator != null) {
						// With a mount the player state is encoded with step 2: action 12 gives
						// mountAction 1 and player state 2012. Codes 11, 13 and 151 reset step to
						// 1, so action 11 gives mountAction 0 and player state 11.
						step = 2;

						// mountAction holds the mapped value, so a raw 12 never equals the stored
						// 1 and is always re-sent. Repeated 0 or 1 skip the Animator call but keep
						// step 2.
						if (this.mountAction != action) {
							this.mountAction = action;

							if(this.mountAction == 12 || this.mountAction == 14 || this.mountAction == 15)
								this.mountAction = 1;

							if(this.mountAction == 11 || this.mountAction == 13 || this.mountAction == 151) {
								this.mountAction = 0;
								step = 1;
							}

							this.mountAnimator.SetInteger("action", this.mountAction);
						}
					}

					if(this.wingAnimator != null && this.wingAction != action) {
						this.wingAction = action;
						if(this.wingAction == 12 || this.wingAction == 14)
							this.wingAction = 1;

						if(this.wingAction == 11 || this.wingAction == 13)
							this.wingAction = 0;
						
						this.wingAnimator.SetInteger("action", this.wingAction);
					}
					break;
			}

			if (step > 1) {
				newAction = step * 1000 + action;
			}

			// The write is skipped when the encoded state is unchanged; isForce bypasses this
			// check.
			if (this.curActionState != newAction || isForce) {
				this.curAction = action;
				this.SetActionState(newAction);
			}
		}

		private void SetActionState(int actionState){
			if(this.playerAnimator == null)
				return;

			this.curActionState = actionState;

			// Two specific mount names force fixed states 15 and 13, and mounts listed in
			// otherAnimationList take their animationAction from the config. Each of these
			// replaces the encoded newAction.
			if (this.mountCid == "600000019")
				this.curActionState = 15;
			else if(this.mountCid == "600000013")
				this.curActionState = 13;
			else if (this.mountCid != null && this.otherAnimationList.Contains(long.Parse(this.mountCid)))
				this.curActionState = JsonUtil.getInt(MountEvolutionConfig.getConfig(), this.mountCid + ".animationAction");
			
			// The parameter is written only while both this object and its parent are active.
			if (this.playerAnimator.transform.parent.gameObject.activeSelf && this.playerAnimator.gameObject.activeSelf)
				this.playerAnimator.SetInteger("action", this.curActionState);
		}

		public bool IsTag(string tag){
			return this.playerAnimator.GetCurrentAnimatorStateInfo (0).IsTag (tag);
		}

		public int CurAction{
			get{
				return this.curAction;
			}
		}

		public int CurActionState{
			get{
				return this.curActionState;
			}
		}

		public bool IsRideOnMount(){
			return this.mountAnimator != null || this.IsTag("2");
		}

		public bool IsPlaying(string name){
			if(this.playerAnimator.GetCurrentAnimatorStateInfo (0).IsName (name))
				return true;
			return false;
		}

		public Animator GetMountAnimator(){
			return this.mountAnimator;
		}

		public Animator GetWingAnimator (){
			return this.wingAnimator;
		}

		public Animator GetPlayerAnimator(){
			return this.playerAnimator;
		}
	}
}
