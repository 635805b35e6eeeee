/*
 * Drag-list cell that draws one icon and routes taps to a faction feature. The dictionary passed
 * to setValue is kept in _data. createChildren builds the icon image and then calls setData, which
 * loads the icon atlas named by the "res" entry; unless res is "unable", it also shows the
 * "openTips" text in a label made on demand. Taps on the cell or the icon run onAllClick, which
 * switches on the same "res" value to send a notification or open a window. showSalaryTip adds a
 * separate overlay on demand, and clean releases the icon, the overlay and the label.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	/**
 	 *dragList里的厂会icon选项
 	 **/
	public class FactionIconItem : DragListCell
	{
		private UILabel tipsLabel;
		
		/**icon的Image**/
		private UIAtlasImage iconImage;
		
		/**数据容器*/
		private Dictionary<string,object> _data;

		/// <summary>
		/// Set to true once setData gets past the "unable" check; a later "unable" call does not
		/// reset it.
		/// </summary>
		private bool canIn = false;

		private UIAtlasSimpleBg tipImage;

		public FactionIconItem ()
		{
		}
		
		protected override void createChildren ()
		{
			// The cell and the icon image both route to onAllClick, so a tap on either part runs
			// the same dispatch.
			onClick = onAllClick;

			if (iconImage == null) {
				iconImage = UICreate.createUIAtlasImage(gameObject,"",0,-10,108,110);
				iconImage.setLocation(50,-37);
				iconImage.enable = true;
				iconImage.setDepth(1);
				iconImage.onClick = onAllClick;
			}

			
			base.createChildren ();
			
			// Applies whatever setValue stored before the children existed; with nothing stored,
			// setData returns at its null check and the icon stays blank.
			setData (_data);
		}

		private void onAllClick (GameObject go)
		{			
			AudioUtil.playClickBtnSound();
			// Dispatch keys on the "res" entry of the stored dictionary, the same key that picks
			// the icon atlas in setData.
			switch (_data ["res"].ToString ()) {
			case "factionShop":
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("factionShop", 0, ModuleParam.ACTION_OPEN, null));
				break;
			case "factionDonate":
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("factionDonate", 0, ModuleParam.ACTION_OPEN, null));
				break;
			case "factionBonfire":
				AppFacade.getInstance ().SendNotification ("sEnterFactionBorFire");
				break;
			case "factionGuard":
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("factionProtect", 0, ModuleParam.ACTION_OPEN, null));
				break;
			case "factionReasure":
				break;
			case "factionSkill":
				FactionSkillWindow.getInstance().callShow();
				break;
			case "factionSalary":
				// The salary request is sent only while FactionUtil.isGetSalary is false, so taps
				// after it is set do nothing.
				if(!FactionUtil.isGetSalary){
					AppFacade.getInstance().SendNotification("sSalaryFaction");
				}
				break;
			case "factionExpress":
					AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("FECarInfoWindow", 0, ModuleParam.ACTION_AUTO, null));
				break;
			case "factionFight":
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("factionsiegeaction", 0, ModuleParam.ACTION_OPEN, null));
				break;
			case "factionWarehouse":
				if(FactionUtil.warehouseOpen){
					AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("FactionWarehouse", 0, ModuleParam.ACTION_AUTO, null));
				}else{
					// Convert.ToInt32 parses the localized text for key 110053 and throws
					// FormatException if that text is not an integer.
					OperateAlert.getInstance().show(string.Format(LanUtil.getValue(110038),Convert.ToInt32(LanUtil.getValue(110053))));
				}
				break;
			default:
				break;
			}

		}

		public void  showSalaryTip (int hasSalary)
		{
			// The overlay is created on the first call either way; later calls only toggle it,
			// showing it just when hasSalary is 0.
			if(tipImage == null){
				tipImage = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("faction","salaryTip","uiatlas"),0,-10,110,80,0);
				tipImage.setLocation(50,-21);
				tipImage.setDepth(3);
			}
			tipImage.gameObject.SetActive(hasSalary == 0);

		}

		protected override void setData (object v)
		{			
			Dictionary<string, object> vo = v as Dictionary<string, object>;			
			if (vo == null)
				return;		
			_data = vo;




			// For example, res "factionShop" resolves to ModuleAtlasPath("faction", "factionShop",
			// "uiatlas").
			string url = UrlManager.ModuleAtlasPath ("faction", vo ["res"].ToString(), "uiatlas");

			iconImage.Url = url;

			// "unable" entries get the icon only: no tip text, and canIn is not set.
			if( vo ["res"].ToString() == "unable"){
				return ;
			}
			int level = JsonUtil.getInt (vo, "openCondition.0");

			int factionLv = JsonUtil.getInt (vo, "openCondition.1");

			showTip(vo["openTips"].ToString());

			canIn = true;
		}

		private void showTip (string str)
		{
			// An empty string never creates the label; once the label exists, an empty string
			// clears its text instead.
			if(str == "" && tipsLabel == null )return ;
			if (tipsLabel == null) {
				tipsLabel = UICreate.createYellowLabel (gameObject, "label", 0, 0, 100, 30, 20);
				tipsLabel.depth = NGUITools.CalculateNextDepth( gameObject );
				tipsLabel.name = "tipsLabel";
				tipsLabel.transform.localPosition = new Vector3 (-5, -115, 0);
				
			}
			tipsLabel.text = str;
		}

		public void setValue (Dictionary<string,object> vo)
		{
			_data = vo;
		}

		public void setLocation (int x, int y, int z = 0)
		{
			gameObject.transform.localPosition = new Vector3 (x, y, z);
		}
		
		public override void clean ()
		{
			// Nulling the references lets a later createChildren or showSalaryTip build them
			// again.
			if (iconImage != null) {
				iconImage.Clean ();
				iconImage = null ;
			}

			if (tipImage != null) {
				tipImage.Clean ();
				tipImage = null ;
			}

			 UIPool.retrunUILabel (tipsLabel);

		}
	}
}
