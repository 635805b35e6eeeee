/*
 * Drag-list row that shows one FactionVo and lets the player apply to join that faction or cancel
 * the application. createChildren builds the background, six labels and a button. setData then
 * fills the labels, sets the button text and enabled state from vo.isApply, and syncs the private
 * isApply flag. A button tap flips that flag and calls updateApply, which writes the new state
 * back into the FactionVo and sends either the join or the cancel notification with the faction
 * index. apply and unApply set the same state from outside without sending anything.
 */
using UnityEngine;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	/**
 	 *厂会列表数据单元
 	 *提供给AllFactionPanel
 	 **/
	public class FactionListItem:DragListCell
	{
		/** 厂会名字*/
		private UILabel nameLabel;
		
		/** 厂会等级*/		
		private UILabel lvLabel;
		
		/** 厂会排名*/		
		private UILabel indexLabel;
		
		/** 人数*/		
		private UILabel countLabel;

		/** 战斗力*/		
		private UILabel fightingLabel;
		/** 会长名字*/		
		private UILabel leaderNameLabel;

		/** 按钮*/
		private Button inBtn;

		/// <summary>
		/// Mirrors the FactionVo: true exactly when vo.isApply is 0, meaning no application is
		/// pending. setData, updateApply, apply and unApply all keep that pairing.
		/// </summary>
		private bool isApply = false;

		private UISprite bg1;

		private UISprite bg2;

		public FactionListItem ()
		{
		}
		
		protected override void createChildren ()
		{
			// Each child is created only when its field is null, so a repeated createChildren call
			// keeps the existing widgets.
			if (bg1 == null) {
				bg1 = UICreate.createUISprite (base.gameObject, "defaultBaseboard13", 0, 0,null,null);
				bg1.depth = NGUITools.CalculateNextDepth( gameObject );
				bg1.transform.localPosition = new Vector3(336,-2,0.05f);
				bg1.SetDimensions(886,45);
			}
			if (indexLabel == null) {
				indexLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				indexLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				indexLabel.name = "indexLabel";
				indexLabel.transform.localPosition = new Vector3 (-10, -2, 0);
				indexLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				indexLabel.effectStyle = UILabel.Effect.None;
			}
			if (nameLabel == null) {
				nameLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				nameLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				nameLabel.name = "nameLabel";
				nameLabel.transform.localPosition = new Vector3 (64, -2, 0);
				nameLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				nameLabel.effectStyle = UILabel.Effect.None;
			}
			
			if (lvLabel == null) {
				lvLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				lvLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				lvLabel.name = "lvLabel";
				lvLabel.transform.localPosition = new Vector3 (208, -2, 0);
				lvLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				lvLabel.effectStyle = UILabel.Effect.None;
			}
			if (countLabel == null) {
				countLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				countLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				countLabel.name = "countLabel";
				countLabel.transform.localPosition = new Vector3 (420, -2, 0);
				countLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				countLabel.effectStyle = UILabel.Effect.None;
			}

			if (fightingLabel == null) {
				fightingLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				fightingLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				fightingLabel.name = "fightingLabel";
				fightingLabel.transform.localPosition = new Vector3 (550, -2, 0);
				fightingLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				fightingLabel.effectStyle = UILabel.Effect.None;
				
			}			    

			if (leaderNameLabel == null) {
				leaderNameLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				leaderNameLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				leaderNameLabel.name = "leaderNameLabel";
				leaderNameLabel.transform.localPosition = new Vector3 (284, -2, 0);
				leaderNameLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				leaderNameLabel.effectStyle = UILabel.Effect.None;
				
			}
			if (inBtn == null) {
				inBtn = UICreate.createButton (base.gameObject, "button", 0, 0, 125, 60, 24);
				inBtn.setText (LanUtil.getValue ("100603"));
				inBtn.setLocation (700,0);
				inBtn.name = "inBtn";
				inBtn.setSize(86,39);
				inBtn.FontSize=20;
				inBtn.onClick = onBtnClick;
				// UIDragPanelContents lets a drag that starts on the button still scroll the
				// surrounding list.
				inBtn.gameObject.AddComponent<UIDragPanelContents>();
				inBtn.setDepth (NGUITools.CalculateNextDepth( gameObject ));
				inBtn.effectStyle ( UILabel.Effect.None, new Color(0.3764706f,0.1411765f,0f,1));
			}
			
			base.createChildren ();
		}
		
		private void onBtnClick (GameObject go)
		{

				// Flips first, then acts on the new value. Starting from vo.isApply 0, the field
				// goes from true to false, so updateApply sends the join request; the next tap
				// goes from false to true and sends the cancel.
				isApply = !isApply;
				
				updateApply ();
			
		}
		
		private void updateApply ()
		{
			
			if (isApply) {
				(data as FactionVo).isApply = 0;
				inBtn.setText (LanUtil.getValue ("100603"));
				// The two notifications carry the index in different shapes: bare here, and in a
				// one-item List<object> for the join request.
				AppFacade.getInstance ().SendNotification ("sCancelJoinInFaction", (data as FactionVo).index);
			} else {
				(data as FactionVo).isApply = 1;
				inBtn.setText (LanUtil.getValue ("100604"));
				List<object> list = new List<object>();
				list.Add( (data as FactionVo).index);
				AppFacade.getInstance ().SendNotification ("sJoinInFaction", list);
			}
		}



		/// <summary>
		/// apply and unApply update the row's flag, the FactionVo and the button label without
		/// sending any notification.
		/// </summary>
		public void apply ()
		{
			isApply = false;
			(data as FactionVo).isApply = 1;
			inBtn.setText (LanUtil.getValue ("100604"));
		}

		public void unApply ()
		{		
			isApply = true; 
			(data as FactionVo).isApply = 0;
			inBtn.setText (LanUtil.getValue ("100603"));
		}

		protected override void setData (object v)
		{			
			FactionVo vo = v as FactionVo;			
			if (vo == null)
				return;		
			data = vo;
			// Needs the labels built by createChildren; with a v that is not a FactionVo, the
			// method returns before touching them.
			indexLabel.text = vo.rank.ToString ();			
			nameLabel.text = vo.name.ToString ();			
			lvLabel.text = vo.lvl.ToString ();
			leaderNameLabel.text = vo.leaderName.ToString ();

			


			// If FactionUtil.maxMember gives 30 for the level, a count of 12 reads "12/30".
			countLabel.text = vo.count + "/" +FactionUtil.maxMember (vo.lvl);
			fightingLabel.text = vo.fighting.ToString ();



			// Any isApply other than 0 or 1 shows the same text as 0 but disables the button,
			// which canApply then reports.
			if (vo.isApply == 0) {				
				inBtn.setText (LanUtil.getValue ("100603"));
				inBtn.enable = true;
			} else if (vo.isApply == 1) {
				inBtn.setText (LanUtil.getValue ("100604"));
				inBtn.enable = true;
			} else {
				inBtn.setText (LanUtil.getValue ("100603"));
				inBtn.enable = false;
			}
			isApply = vo.isApply == 0;
			// Overrides the button position set in createChildren each time data arrives.
			inBtn.setLocation (720, -2);
		}

		public bool canApply ()
		{
			return inBtn.enable;
		}

		public override void clean ()
		{
			bg1 = null; 
		}
	}
}
