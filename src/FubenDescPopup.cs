/*
 * Popup window of 585x390 that shows a dungeon description and a row of skill icons with names.
 * setData may run before or after OnStart: it always stores the data, but fills widgets only once
 * isCreate is set. initUI then replays any stored data.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
    public class FubenDescPopup : Window
    {
		protected override void OnStart () {
			setSize (585, 390);
			initUI ();
		}
		private bool isCreate = false;
        private UILabel lblDesc;
        private Dictionary<string, object> data;
        private void initUI()
        {
			isCreate = true;
			UISprite bg1= UICreate.createUISprite(gameObject, "defaultBaseboard2", 296,-28-167, null, null);
			bg1.SetDimensions(559,370);
			UILabel lbls = UICreate.createLabel(gameObject, LanUtil.getValue("102352"), 31, -28-5, 100, 30);
			lbls.fontSize = 19;
			lbls.effectStyle = UILabel.Effect.Outline;
			lbls.effectColor= new Color(0,66f/255,131f/255);
			 lbls = UICreate.createLabel(gameObject, LanUtil.getValue("102353"), 31, -220, 100, 30);
			lbls.fontSize = 19;
			lbls.effectStyle = UILabel.Effect.Outline;
			lbls.effectColor= new Color(0,66f/255,131f/255);
            lblDesc = UICreate.createLabel(gameObject,LanUtil.getValue("102354"), 0, 0, 100, 30);
			lblDesc.overflowMethod =  UILabel.Overflow.ResizeHeight;
			lblDesc.pivot = UIWidget.Pivot.Left;
			lblDesc.SetDimensions(550, 180);
            lblDesc.transform.localPosition = new Vector3(31, -28-28, 0);
			lblDesc.spacingY = 6;
			lblDesc.spacingX = 2;
			lblDesc.effectStyle = UILabel.Effect.Outline;
			var img = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("toolIcon", "lightBG"), 85, -292, 101, 105, 0);
			img.name = "itemImage3";
			img.depth = 1;


			UISprite bg2= UICreate.createUISprite(gameObject, "defaultBaseboard3", 347, -292, null, null);
			bg2.depth = 1;
			bg2.SetDimensions(421,101);

			if(data!=null)setData(data);
        }

       
        /// <summary>
        /// Expects a "desc" key and a "skill" key holding a List&lt;object&gt; of skill ids. A
        /// missing key throws, and a skill value of any other type becomes null through "as".
        /// </summary>
        public void setData(Dictionary<string, object> data)
        {
			this.data = data;
			if(!isCreate)return;
      
            lblDesc.text = data["desc"].ToString();
			// Long text, above 140 px printed height, moves the label from y -56 to -46 to make
			// room.
			if(lblDesc.printedSize.y>140)
				lblDesc.transform.localPosition = new Vector3(31, -28-18, 0);
            var skill = data["skill"] as List<object>;
            // Icons and names are spaced 105 px apart from x 84, so i = 2 lands at x 294. The name
            // text is looked up from SkillConfig by "<id>.name".
            for (int i = 0; i < skill.Count; i++)
            {
			UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("skillIcon", skill[i].ToString()),84+105*i, -294, 1, 1).setDepth(2);
                var name = UICreate.createLabel(gameObject, JsonUtil.getString(SkillConfig.getConfig(), skill[i].ToString() + ".name"), 0, 0, 100, 30);
                name.pivot = UIWidget.Pivot.Center;
                name.transform.localPosition = new Vector3(84+105*i, -94-262, 0);
                name.effectStyle = UILabel.Effect.Outline;
                name.effectDistance = new Vector2(0.8f, 0.8f);
            }
        }

        public override void destroy()
        {
            base.destroy();
        }

    }
