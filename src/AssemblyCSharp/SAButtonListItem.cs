/*
 * Draws one activity tab in a list and opens that activity on click. One static highlight sprite
 * is shared by all tabs: a click recolors the previous owner's title, reparents the highlight
 * under the clicked tab and sends sOpenActivity with the tab's act_index. setData shows the title
 * and adds a tips icon when reward_count is above zero.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class SAButtonListItem : DragListCell
	{
		/// <summary>
		/// Static, so it is created once under the first tab built and then moved between tabs.
		/// </summary>
		static private UISprite selectPic;
		UISprite btn;
		UISprite tipsSprite;
		
		public Proto.PActPanelInfo data;
		
		private UILabel activityName;
		protected override void createChildren ()
		{
			onClick = onBtnClick;
			
			if(selectPic == null)
			{
				selectPic = UICreate.createUISprite(gameObject, "cellSelect", -1, 0);
				selectPic.depth = 2;
				selectPic.SetDimensions(166,64);
			}
			
			activityName = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
			activityName.fontSize = 22;
			activityName.pivot = UIWidget.Pivot.Center;
			activityName.transform.localPosition = Vector3.zero;
			activityName.depth = 3;
			
			btn = UICreate.createUISprite(gameObject, "moneyBtn", 0, 0);
			btn.SetDimensions(160, 60);
			
			
			
			base.createChildren ();
		}
		
		void baseCreateChildren()
		{
			base.createChildren ();
		}
		
		
		private void onBtnClick(GameObject go)
		{
			AudioUtil.playClickBtnSound();
			// Resets the previous owner's title, found as a child named gameObject, to the
			// unselected color before taking the highlight.
			if(selectPic.transform.parent != null)
				(selectPic.transform.parent.Find("gameObject").GetComponent<UILabel>()).color = new Color(100f/255, 58f/255, 31f/255);
            activityName.color = new Color32(188,69,40,255);
			selectPic.transform.parent = transform;
			selectPic.transform.localPosition = Vector3.zero;
			// first_type 1041 overrides act_index with 1041 before the request.
			if(data.first_type == 1041)
				data.act_index = 1041;
			AppFacade.getInstance().SendNotification("sOpenActivity",data.act_index);
		}
		
		
		public void choose(bool s)
		{
			selectPic.gameObject.SetActive(s);
		}

		protected override void setData (object v)
		{
			data = v as Proto.PActPanelInfo;
			activityName.text = data.title;
			ShowTips(data.reward_count>0);
			
			// When the highlight is visible, the title under its current parent is set back to the
			// selected color.
			if(selectPic.gameObject.activeInHierarchy)
                (selectPic.transform.parent.Find("gameObject").GetComponent<UILabel>()).color = new Color32(188, 69, 40, 255);
		}
		
		public override void clean ()
		{
		}
		
		public void ShowTips(bool show)
		{
			if(show)
			{
				if(tipsSprite==null)
				{
					// Created lazily near the top-right corner, 15 and 10 units inside the
					// half-size edges; hiding destroys it so the next show recreates it.
					tipsSprite = UICreate.createUISprite(gameObject, "tipsIcon", width/2-15, height/2-10);
					tipsSprite.name = "tipsSprite";
					tipsSprite.depth = 4;
					tipsSprite.SetDimensions(23,23);
				}
			}
			else
			{
				if(tipsSprite!=null)
				{
					GameObject.Destroy(tipsSprite.gameObject);
					tipsSprite = null;
				}
			}
		}
	}
}
