/*
 * Shows one text row for a ProtoBackDropAct, with its sub-title, its content and up to two daily
 * time windows, plus a button that opens a game module chosen by the entry's type.
 */
using UnityEngine;
using Proto;
namespace AssemblyCSharp
{
    public class SATextLinkItem : DragListCell
    {
        private UISprite bg;
        private UIAtlasSimpleBg titleBg;
        private UILabel lblTitle;
        private UILabel lblContent;
        private UILabel lblTime;
        private UISprite getAwardConditionBg;

        protected override void createChildren()
        {
            base.createChildren();
            bg = UICreate.createUISprite(gameObject, "bottomplate", 0 , 0);
            bg.SetDimensions(754, 125);
            getAwardConditionBg = UICreate.createUISprite(gameObject, "titleBg7", -157, 42);
            getAwardConditionBg.SetDimensions(446, 30);
            getAwardConditionBg.depth = 1;

            lblTitle = UICreate.createNormalLabel(gameObject, "", -351, 51, 200, 30, 20);
            lblTitle.depth = 2;
            lblTime =  UICreate.createNormalLabel (gameObject, "", -150 , 51 , 400 , 30, 20);
            lblTime.depth = 2;

            lblContent = UICreate.createNormalLabel(gameObject, "", -351, 7, 550, 100, 20);
            lblContent.spacingY = 2;
            lblContent.depth = 2;

            Button btnOperate = UICreate.createButton (gameObject, "参加活动", 289, 0, 125, 60, 24);
            btnOperate.setSize (125, 58);
            btnOperate.setDepth (2);
            btnOperate.styleName = "Button4";
            btnOperate.onClick = onBtnClick;
        }

        /// <summary>
        /// Type 0 opens fuBenList, type 1 opens BossMainWindow with parameter 0, and type 2 opens
        /// it with parameter 2; any other type does nothing. The handler reads the inherited data
        /// field, not the value passed to setData.
        /// </summary>
        void onBtnClick(GameObject g)
        {
            if ((data as ProtoBackDropAct).type == 0)
                AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenList",0,ModuleParam.ACTION_OPEN)); 
            if ((data as ProtoBackDropAct).type == 1)
                AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("BossMainWindow",0,ModuleParam.ACTION_OPEN));
            if ((data as ProtoBackDropAct).type == 2)
                AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("BossMainWindow",2,ModuleParam.ACTION_OPEN));
        }
        protected override void setData(object v)
        {
            ProtoBackDropAct act = v as ProtoBackDropAct;
            lblTitle.text = act.sub_tittle;
            lblContent.text = act.sub_content;
            // Times are written only when both the begin and the end lists are non-empty;
            // otherwise lblTime keeps its text. Each window is formatted as
            // obj_id:obj_value-obj_id:obj_value from one begin entry and one end entry.
            if (act.day_begin_time.Count > 0 && act.day_end_time.Count > 0)
            {
                lblTime.text = LanUtil.getValue(104702) 
                    + string.Format("{0}:{1}-{2}:{3}", act.day_begin_time[0].obj_id, act.day_begin_time[0].obj_value, act.day_end_time[0].obj_id, act.day_end_time[0].obj_value);
                // A second window reads index 1 of both lists, and the label moves 50 units left
                // to make room for the longer text.
                if(act.day_begin_time.Count>1)
                {
                    lblTime.text += ", "+string.Format("{0}:{1}-{2}:{3}",act.day_begin_time[1].obj_id,act.day_begin_time[1].obj_value,act.day_end_time[1].obj_id,act.day_end_time[1].obj_value);
                    lblTime.transform.localPosition = new Vector3(-200, 51, 0);
                }
                // Pads a zero minute value: begin 9/0 and end 21/30 format as 9:0-21:30, which
                // becomes 9:00-21:30.
                lblTime.text = lblTime.text.Replace(":0", ":00");
            }
        }
    }
}
