/*
 * A single row of the title list that shows a title image, a background and a checkbox, and turns
 * clicks into AppFacade notifications and TitlePanel updates. setData binds a TitleVo: type 1
 * titles use a sprite from atlas3 named by id, and other types load a separate atlas image. The
 * static currTitleId is shared by every row and holds the id of the last bound row whose title is
 * current; onChecked reads it to refuse changes while it equals 1000034.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    public class TitleListItem :DragListCell
    {
		private static int currTitleId;

		public CheckBox checkBox;
		public UISprite titleImage;
		public UISprite titleBgImage;
		public TitleVo vo;
		private UIAtlasSimpleBg grayTitle;

		public override void clean()
		{
			// grayTitle is cleaned and dropped before the base class cleans the row.
			if (grayTitle != null) 
			{
				grayTitle.Clean();
				grayTitle = null;
			}
			base.clean();
		}

        protected override void createChildren()
        {
            
            onClick = onCellClick;
            if (checkBox == null)
            {
                checkBox = UICreate.createCheckBox(gameObject, "checkbox", 0, 0);
                checkBox.setText("");
                checkBox.gameObject.SetActive(true);
                checkBox.setLocation(225, -38, -2);
                checkBox.onClick = onChecked;
            }

            if (titleBgImage == null)
            {
                titleBgImage = UICreate.createUISprite(gameObject, "defaultBaseboard3", 120, -38);
                titleBgImage.name= "titleBgImage";
                titleBgImage.SetDimensions(280, 90);
            }

            if (titleImage == null)
            {
				GameObject titleImageBase = new GameObject();
                titleImage = titleImageBase.AddComponent<UISprite>();
				titleImageBase.layer = gameObject.layer;
				titleImageBase.transform.parent = gameObject.transform;
				titleImage.transform.localPosition = new Vector3(120, -38, -1);
                // A 169 x 47 sprite is enlarged to 235 x 65, and any other size is drawn at its
                // native pixel size; setData repeats this once the real sprite name is set.
                if (titleImage.width == 169 && titleImage.height == 47)
                    titleImage.SetDimensions(235, 65);
                else
                    titleImage.MakePixelPerfect();
                titleImage.atlas = MyUISettings.atlas3;
                titleImage.depth = 2;
				titleImage.transform.localScale = UnityEngine.Vector3.one;
				// The image stays invisible (alpha 0) until setData binds a type 1 title;
				// UIDragPanelContents lets a drag that starts on it scroll the list.
				titleImage.gameObject.AddComponent<UIDragPanelContents>();
				titleImage.alpha=0;
            }
            base.createChildren();
        }

		private void onChecked(GameObject btn)
		{
			// While the current title id is 1000034, every checkbox change is refused: text 110287
			// is shown and the box is unticked.
			if (currTitleId == 1000034) //颜值王
			{
				OperateAlert.getInstance().show(LanUtil.getValue(110287));
				checkBox.Selected = false;
				return;
			}
			FashionUtil.showLightTitleBg(gameObject,true,-1);
			FashionUtil.showLightTitleBg(gameObject,true,-1);
			if (vo.type == 1) 
			{
				TitlePanel.setTitleInfo (vo);
				if (vo.is_current == 1) 
				{
					// Drops the current title. clearCheckStatus unticks every row, so this row's
					// state must be set after it.
					AppFacade.getInstance().SendNotification("sDropTitle", vo);
					TitlePanel.getInstance().clearCheckStatus();
					//破盾天使与颜值王特殊处理
					if (vo.id == 1000033 || vo.id == 1000034) 
						checkBox.Selected=true;
					else
						checkBox.Selected=false;
				} 
				else 
				{
					// Choosing a title marks the TitleVo current locally and stores it in
					// PlayerData's titleList under PART_TITLE, then ticks only this row.
					AppFacade.getInstance().SendNotification("sChooseTitle", vo);
					TitlePanel.getInstance().clearCheckStatus();
					vo.is_current = 1;
					PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE] = vo ;
					checkBox.Selected=true;
				}
			}
			else 
			{
				// Titles of other types cannot be chosen: the box is unticked and text 101015 is
				// shown.
				checkBox.Selected=false;
				OperateAlert.getInstance().show(LanUtil.getValue(101015));
				FashionUtil.showLightTitleBg(gameObject,true,-1);
				FashionUtil.showLightTitleBg(gameObject,true,-1);
			}
			TitlePanel.setTitleInfo (vo);
		}

        private void onCellClick(GameObject btn)
        {
			FashionUtil.showLightTitleBg(gameObject,true,-1);
			FashionUtil.showLightTitleBg(gameObject,true,-1);
			// Every click updates the shown title image; type 1 titles then request details by id
			// through sGetOneTitle, and other types show their info at once.
			AppFacade.getInstance().SendNotification("setCurrentTitleImage", vo);
            if (vo.type == 1)
            {
                AppFacade.getInstance().SendNotification("sGetOneTitle", vo.id);
			}
			else{
                TitlePanel.setTitleInfo(vo);
			}
        }

		private void clickProcess()
		{
			if (vo.type == 1 && vo.is_current == 0)
			{ 
				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("titleauto",0,ModuleParam.ACTION_AUTO,null));
			}
            TitleWindow.addData(vo);
			TitlePanel.getInstance().clearCheckStatus();
			if (vo.type == 1) 
			{
				checkBox.Selected=true;
			}
			else
			{
				checkBox.Selected=false;
			}
		}

		public TitleVo titleVo
		{
			get{
				return vo;
			}
		}

        protected override void setData(System.Object data)
        {
            // Data that is not a TitleVo is ignored, which leaves the previous binding in place.
            TitleVo vo = data as TitleVo;
            if (vo == null)
            {
                return; 
            }
            this.vo = vo;
            if (vo.type == 1)
            {
                titleImage.spriteName = vo.id.ToString();
				titleImage.gameObject.name="Image"+vo.id.ToString();
				if (titleImage.width == 169 && titleImage.height == 47)
					titleImage.SetDimensions(235, 65);
				else
					titleImage.MakePixelPerfect();
				titleImage.alpha=1;
			} 
			else
			{
				// Other title types load a separate image by id; it is made again each time the
				// row is bound.
				titleImage.alpha=0;
				if (grayTitle != null)
					grayTitle.Clean();
				grayTitle = null;
				if (grayTitle == null)
				{
					// The separate image sits at x 103, left of the type 1 image at 120, and gets
					// the same 169 x 47 enlargement.
					grayTitle = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("title", vo.id.ToString(), "uiatlas"),103, -38,1,1,0);
					if (grayTitle.width == 169 && grayTitle.height == 47)
						grayTitle.SetDimensions(235, 65);
					grayTitle.depth=2;
				}
			}

			if (vo.is_current==1) 
			{
				// Only rows bound with is_current == 1 write currTitleId; nothing in this class
				// resets it.
				currTitleId = vo.id;
				checkBox.Selected=true;
				FashionUtil.showLightTitleBg(gameObject,true,-1);
			}
			else
			{
				checkBox.Selected=false;
			}
        }


    }

}
