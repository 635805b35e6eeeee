/*
 * A popup that lists attribute bonuses as text lines over a fixed background and closes on any
 * click. Start gives it its own UIPanel with a fresh popup depth and render queue 3400, a large
 * collider and a click handler, then builds the background sprites through InitUI. setLabel
 * creates the title and attribute labels on first use and rewrites their text on every call. A
 * click anywhere on the collider sends "disableProPanel" with false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class FashionProPanel : MonoBehaviour
{
		/// <summary>
		/// Separator between an attribute name and its value; PREFIX_ENTER ends each line.
		/// </summary>
		private const string PREFIX_CLONE = ":   ";
		private const string PREFIX_ENTER = "\n";
	
		/// <summary>
		/// Number of entries passed to the last setLabel call, zero values included.
		/// </summary>
		private int count ;

        private  Hashtable hashData = null;
        private UISprite proBg;
        private UISprite titleBg;
        private UILabel titleLabel;
        private UILabel proLabel;
        private UIPanel uiPanel;
		private void Start()
		{
			gameObject.transform.localScale=UnityEngine.Vector3.one;
			uiPanel=gameObject.AddComponent<UIPanel>();
            uiPanel.depth = PopupUtil.getNewDepth();
            // Renders from queue 3400 upward instead of taking the automatic order.
            uiPanel.renderQueue=UIPanel.RenderQueue.StartAt;
            uiPanel.startingRenderQueue=3400;
			BoxCollider bc=gameObject.AddComponent<BoxCollider>();
			// A 2000 x 1000 collider centred at x 200 covers far more than the 315 x 262
			// background, so a click almost anywhere reaches onAllclick.
			bc.size=new Vector3(2000f,1000,0);
			bc.center=new Vector3(200,0,0);
			UIEventListener.Get(this.gameObject).onClick=onAllclick;
			InitUI();
		}

		public void InitUI()
		{
			// The null checks keep repeat calls from making a second sprite.
			if(proBg==null)
			{
				proBg =UICreate.createUISprite(gameObject, "defaultBaseboard0", 0, 0, null, null);
                proBg.name = "proBg";
				proBg.SetDimensions(315, 262);
			}
			
			if(titleBg==null)
			{
                titleBg = UICreate.createUISprite(gameObject, "titleBg1", 0, 95,null,null);
                titleBg.name = "titleBg";
				titleBg.SetDimensions(256, 35);
			    titleBg.depth = 1;
			}
		}
        public void setLabel(Dictionary<int, int> data, string title = "")
        {
			// Both labels are created here on first use, independent of InitUI, and only their
			// text changes on later calls.
			count=data.Count;
			if (titleLabel == null)
			{
				titleLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
				titleLabel.alignment=NGUIText.Alignment.Center;
                titleLabel.pivot = UIWidget.Pivot.Center; 
                titleLabel.name = "TitleLabel";
                titleLabel.transform.localPosition = new Vector3(0, 95, 0);
				titleLabel.fontSize = 22;
				titleLabel.effectStyle = UILabel.Effect.None;
				titleLabel.color = Color.white;
			}
			titleLabel.text = title;
			
			if (proLabel == null)
			{
                proLabel = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20); 
				proLabel.pivot = UIWidget.Pivot.TopLeft;
				// ShrinkContent scales a long list down to fit the 280 x 180 area instead of
				// letting it overflow.
				proLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
				proLabel.SetDimensions(280,180);
				proLabel.spacingY = 3;
				proLabel.fontSize = 24;
				proLabel.effectStyle = UILabel.Effect.None;
                proLabel.transform.localPosition = new Vector3(-80, 60, 0);
				proLabel.name="proLabel";
			}	

			string labels = "";
		    foreach (KeyValuePair<int, int> kv in data)
		    {
		        // Zero values and keys outside 2001 to 2015 add no line. Example: {2001: 50, 2002:
		        // 0} gives one line, text 100550 followed by the separator, 50 and a newline.
		        // Lines follow the dictionary's enumeration order, and the text ends with a
		        // newline.
		        if (kv.Value != 0)
		        {
					switch (kv.Key)
					{
						case 2001:
                            labels = labels + LanUtil.getValue(100550) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2002:
							labels = labels +  LanUtil.getValue(100551) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2003:
                            labels = labels + LanUtil.getValue(100515) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2004:
                            labels = labels + LanUtil.getValue(100516) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2005:
                            labels = labels + LanUtil.getValue(100513) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2006:
                            labels = labels + LanUtil.getValue(100514) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2007:
                            labels = labels + LanUtil.getValue(100515) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2008:
                            labels = labels + LanUtil.getValue(100510) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2009:
                            labels = labels + LanUtil.getValue(100511) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2010:
                            labels = labels + LanUtil.getValue(101033) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2011:
                            labels = labels + LanUtil.getValue(101034) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2012:
                            labels = labels + LanUtil.getValue(101035) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2013:
                            labels = labels + LanUtil.getValue(101036) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2014:
                            labels = labels + LanUtil.getValue(101037) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
						case 2015:
                            labels = labels + LanUtil.getValue(101038) + PREFIX_CLONE + kv.Value + PREFIX_ENTER;
							break;
					}
		        }
		    }
		    proLabel.text = labels;
		}

        public void onAllclick(GameObject go)
		{
			AppFacade.getInstance().SendNotification("disableProPanel",false);
		}

        public void dispose()
        {
            if (proBg != null)
            {
                Destroy(proBg);
            }
        }
}
