/*
 * List cell for one slot of a dungeon team. createChildren starts an asynchronous atlas load, and
 * initUI builds the portrait, labels, icons and action button once the atlas arrives; a setData
 * call made before then is stored and replayed at the end of initUI. setData fills the cell either
 * as an empty slot or as a member, choosing the button caption from leader status, the selected
 * dungeon type and whether a dungeon id is set. onClick picks which notification to send by
 * comparing that caption. ChangeBtnColor and Count run a recruit countdown on the same button.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FuBenTeamCell:ListCell
	{
		private UILabel lblName;
		private UILabel lblLvl;
		private UILabel lblBattle;
		private UILabel lblTime;
		
		private UISprite state;
		
		private UISprite bg;
		private UISprite teamLog;
		private UISprite onlineLog;
		private Button my_button;
		
		private bool isSetValue = false;
		private object objData;
		private UIAtlas atlas;
		private TeamMemVo myData;
		protected override void createChildren ()
		{
			// Every widget field stays null until this load completes and calls initUI.
			LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenTeam", "").Replace("?", ""), initUI,priority:2);
		}
		
		private void initUI(LoadParam param){
			atlas = param.uiatlas;
			
			bg = UICreate.createUISprite(this.gameObject, "team_member_bg",0,0,null,atlas);
			bg.name = "bg";
			
			lblName = UICreate.createLabel (this.gameObject, "", -77, 164, 100, 30, 20);
			lblName.name = "lblName";
            lblName.pivot = UIWidget.Pivot.Center;
            lblName.transform.localPosition = new Vector3(0, -57);

			lblLvl = UICreate.createLabel (this.gameObject, "", -77, -132, 100, 30, 20);
			lblLvl.name = "lblLvl";
            lblLvl.pivot = UIWidget.Pivot.Center;
            lblLvl.transform.localPosition = new Vector3(0, -132);

			lblTime = UICreate.createLabel (this.gameObject, "", -77, -108, 100, 30, 20);
			lblTime.name = "lblTime";
            lblTime.pivot = UIWidget.Pivot.Center;
            lblTime.transform.localPosition = new Vector3(0, -108);

			lblBattle = UICreate.createLabel (this.gameObject, "", -77, -84, 100, 30, 20);
			lblBattle.name = "lblBattle";
            lblBattle.pivot = UIWidget.Pivot.Center;
            lblBattle.transform.localPosition = new Vector3(0, -84);

            // For selected ids in the FTZB competition range the time label is hidden and the
            // battle label moves down to -106 to take its place.
            if (FuBenTeamWindow.selectedId <= (int)CopyFBType.Compet_TYPE_FTZB_END && FuBenTeamWindow.selectedId >= (int)CopyFBType.Compet_TYPE_FTZB_START)
            {
                lblTime.gameObject.SetActive(false);
                lblBattle.transform.localPosition = new Vector3(0, -106);
            }
			
			state = UICreate.createUISprite(this.gameObject, "prepare1",0,0,null,atlas);
			state.name = "state";
			
			teamLog = UICreate.createUISprite(this.gameObject, "team_icon",47,160,null,atlas);
			teamLog.name = "teamLog";
			
			onlineLog = UICreate.createUISprite(this.gameObject, "huasheng2",47,160);
			onlineLog.name = "onlineLog";
			
			my_button = UICreate.createButton(this.gameObject, LanUtil.getValue("102604"), 0, 0, 119, 52, 24);
			my_button.transform.localPosition = new Vector3(0, -180, -1);
			my_button.name = "button";
			my_button.setDepth(3);
			my_button.onClick = onClick;
			if (isSetValue) setData(objData);
		}
		
		protected override void setData (object obj)
		{
			// bg is created first in initUI, so a null bg means the atlas has not arrived and the
			// data has to wait.
			if (bg == null){
				objData = obj;
				isSetValue = true;
			}
			else{
				// Reads the cell's data member rather than the obj argument; anything that is not
				// a TeamMemVo, null included, is drawn as an empty slot.
				TeamMemVo vo = data as TeamMemVo;
				myData = vo;
				if (vo == null){
					bg.spriteName = "team_member_bg";
					state.gameObject.SetActive(false);
				
					my_button.setText(LanUtil.getValue("102605"));
					if (AIFuBenData.getInstance().fubenID!="")
					{
						my_button.setText(LanUtil.getValue("102606"));
					}
                    // Competition, arena (ids whose thousands part equals Arena_Type_BEGIN),
                    // guild, guide and DuJie dungeons use the literal recruit caption instead,
                    // which onClick matches to start the recruit-all countdown.
                    if ((FuBenTeamWindow.selectedId <= (int)CopyFBType.Compet_TYPE_FTZB_END && FuBenTeamWindow.selectedId >= (int)CopyFBType.Compet_TYPE_FTZB_START) || (FuBenTeamWindow.selectedId / 1000 == (int)CopyFBType.Arena_Type_BEGIN || FuBenTeamWindow.selectedId == (int)CopyFBType.GuildCopy || FuBenTeamWindow.selectedId == (int)CopyFBType.GuideCopy) || FuBenTeamWindow.selectedId == (int)CopyFBType.DuJie)
                    {
                        my_button.setText("招募队友");
                    }
					my_button.gameObject.SetActive(PlayerData.getInstance().data.teamVo.isLeager);
					lblName.text = "";
					lblLvl.text = "";
					lblTime.text = "";
					lblBattle.text = "";
                    lblName.color = Color.white;
					onlineLog.gameObject.SetActive(false);
					teamLog.gameObject.SetActive(false);
				}else{
					// The ready-state sprite shows for non-leaders unless onLine is 3; that same
					// value shows onlineLog instead.
					state.gameObject.SetActive( !vo.isLeader && vo.onLine!=3);
					teamLog.gameObject.SetActive(vo.isLeader);
					onlineLog.gameObject.SetActive(vo.onLine == 3);
					bg.spriteName="role_"+vo.career;
					my_button.gameObject.SetActive(true);
					lblName.text = vo.name;
                    if (vo.name == PlayerData.getInstance().data.nickname)
                    {
                        lblName.color = Color.green;
                    }
                    else
                    {
                        lblName.color = Color.white;
                    }

                    // Places the online icon just after the printed name: a name 80 units wide
                    // puts it at x 43.
                    onlineLog.transform.localPosition = new Vector3(-37 + lblName.printedSize.x, 164, 0);

                    string s = "";
                    // Levels above 999 are split: lv 2045 gives 2 and 45, shown as 2, the text of
                    // key 110308, then 45; lv 80 shows just 80.
                    int intTen = vo.lv / 1000;
                    int x = vo.lv % 1000;

                    if (intTen == 0)
                    {
                        s = x +"";
                    }
                    else
                    {
                        s = intTen + LanUtil.getValue(110308) + x;
                    }

					lblLvl.text = LanUtil.getValue("102601")+":"+s;
					lblBattle.text = LanUtil.getValue("102607") +vo.fighting;
					// A leader sees the key 102604 caption on their own card and key 102608 on
					// other members' cards; non-leaders get no button on member cards.
					if (PlayerData.getInstance().data.teamVo.isLeager){
						if (vo.id == PlayerData.getInstance().data.roleId) my_button.setText(LanUtil.getValue("102604"));
						else my_button.setText(LanUtil.getValue("102608"));
					}else{
						my_button.gameObject.SetActive(false);
					}
				}
			}
		}
		
		public void updateState(bool s){
			if (state == null) return;
			if (s) state.spriteName = "prepare2";
			else state.spriteName = "prepare1";
		}
		
		public void setLeftTimes(Proto.ProtoFBUseTimes data){
			// The label shows only when no dungeon id is set or nothing has been used yet, and
			// never for the competition range.
			if (lblTime!=null) lblTime.text = string.Format(LanUtil.getValue("102609"),data.use_times,1);
			if (lblTime == null) return;
			lblTime.gameObject.SetActive(AIFuBenData.getInstance().fubenID == "" || data.use_times==0);

            if (FuBenTeamWindow.selectedId <= (int)CopyFBType.Compet_TYPE_FTZB_END && FuBenTeamWindow.selectedId >= (int)CopyFBType.Compet_TYPE_FTZB_START)
            {
                lblTime.gameObject.SetActive(false);
            }

		}
		
		private void onClick(GameObject g){
			// The action depends on the current caption text, so any change to the captions set in
			// setData or Count changes what a click does; a caption that matches none of them
			// sends "sTeamOut" with the member's id.
			if(my_button.getText() == LanUtil.getValue("102604")) AppFacade.getInstance().SendNotification("sFubenDissolve");//解散队伍
			else if(my_button.getText() == LanUtil.getValue("102605")) AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenRecruitAvatar"));//招募队友唤起selectAvatar
			else if (my_button.getText() == LanUtil.getValue("102606")){
				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenRecruit"));
			}else if(my_button.getText() == "招募队友"){
                AppFacade.getInstance().SendNotification("sFubenRecruitAll");//副本招募用户
                FubenTeamUtil.Instance.CountDown();
            }
			else AppFacade.getInstance().SendNotification("sTeamOut",(data as TeamMemVo).id);//离开队伍
		}
		
		private void OnDestroy(){
			Resources.UnloadAsset (atlas.texture);
		}

        public void ChangeBtnColor(int time)
        {
            // Values of -2 and below are ignored; -1 ends the countdown in Count.
            if (time <= -2 ){
                return;
            }

            if (my_button == null)
            {
                return;
            }

            // The countdown caption and the literal recruit caption both start with the two
            // characters tested here, so only those buttons are disabled and counted; the caption
            // needs at least two characters for Substring.
            if (!my_button.getText().Substring(0,2).Equals("招募"))
            {
                my_button.enable = true;
            }
            else
            {
                my_button.enable = false;
                Count(time);
            }
        }

        private void Count(int time)
        {
            // For time 5 the caption becomes the prefix with 5 in red markup. At -1 the button is
            // enabled again and shows the leave text on a member card or the recruit text on an
            // empty slot.
            if (time >= 0)
            {
                my_button.setText(string.Format("招募([ff0000]{0}[-])", time));
            }
            else
            {
                my_button.enable = true;
                if (myData != null)
                {
                    my_button.setText("请离队伍");
                }
                else
                {
                    my_button.setText("招募队友");
                }
            }
        }

        private void Finish(){
            my_button.setColliderSize(119,52);
		}
	}
}
