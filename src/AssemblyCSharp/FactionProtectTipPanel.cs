/*
 * Shows a single countdown tip panel under the main UI. getInstance builds it once, and Start then
 * creates the background and five labels and replays the last values given to setData. setData can
 * therefore be called right after getInstance, before Start, and its values still appear. setData
 * saves the values, fills whichever labels exist and restarts a one-second timer that counts the
 * stored seconds down to zero and redraws the time label. destroy stops the timer, clears the
 * static flag and the instance, and removes the GameObject, so the next getInstance builds a fresh
 * panel.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class FactionProtectTipPanel :MonoBehaviour
    {
		/// <summary>
		/// Set true by every setData call and cleared only by destroy; destroy does nothing while
		/// it is false.
		/// </summary>
		public static bool isShow = false;
		
        private UILabel timeTxt;
		private UILabel boTxt;
		private UILabel monsterTxt;
		private UILabel tipLabel;
		
		private static FactionProtectTipPanel instance;
		
		/// <summary>
		/// onTimeFrame counts _str1 down as seconds; _str2 and _str3 are the strings shown in boTxt
		/// and monsterTxt, and _str4 is the mode index passed to getValue.
		/// </summary>
		private int _str1 = 0;
		private string _str2 = "";
		private string _str3 = "";
		private int _str4 = 0;
		private UISprite bg;
		private UILabel type;
		
		public FactionProtectTipPanel()
		{
			
		}
		
		public static FactionProtectTipPanel getInstance(){
			if(instance==null){
				// Created only on the first call; the same instance is returned until destroy sets
				// it back to null.
				instance = UICreate.create<FactionProtectTipPanel>(DataUtils.getMainUIGo,25,396,0);
				instance.gameObject.name="FactionProtectTipPanel";
			}
			return instance;
		}
		
		void Start()
		{
			
			initUI();
		}


		private void initUI()
		{
			gameObject.transform.localScale = new Vector3(1f,1f,1f);
			
			bg = UICreate.createUISprite(this.gameObject, "task_bg", 0, 0);
			bg.SetDimensions(300,140);
			bg.transform.localPosition = new Vector3(190, -145, 2);
			
			// The null checks stop labels from being created a second time if initUI runs again on
			// this object.
			if (timeTxt == null)
			{
				timeTxt = UICreate.createLabel(this.gameObject, "", 0, 0,100, 30);
				// CalculateNextDepth puts each new label above every widget already under this
				// object, so the labels draw over bg.
				timeTxt.depth = NGUITools.CalculateNextDepth(this.gameObject);
				timeTxt.name = "timeTxt";
				timeTxt.transform.localPosition = new Vector3(74, -103, 0);
				timeTxt.text="";
				timeTxt.color = Color.white;
			}
			if (boTxt == null)
			{
				boTxt = UICreate.createLabel(this.gameObject, "", 0, 0,100, 30);
				boTxt.depth = NGUITools.CalculateNextDepth(this.gameObject);
				boTxt.name = "boTxt";
				boTxt.transform.localPosition = new Vector3(74, -130, 0);
				boTxt.text="";
				boTxt.color = Color.white;
			}
			if (monsterTxt == null)
			{
				monsterTxt = UICreate.createLabel(this.gameObject, "", 0, 0,100, 30);
				monsterTxt.depth = NGUITools.CalculateNextDepth(this.gameObject);
				monsterTxt.name = "monsterTxt";
				monsterTxt.transform.localPosition = new Vector3(74, -158, 0);
				monsterTxt.text="";
				monsterTxt.color = Color.white;
			}
			if (tipLabel == null)
			{
				tipLabel = UICreate.createLabel(this.gameObject, "", 0, 0,100, 30);
				tipLabel.depth = NGUITools.CalculateNextDepth(this.gameObject);
				tipLabel.name = "tipLabel";
				tipLabel.transform.localPosition = new Vector3(42, -203, 0);
				tipLabel.text=LanUtil.getValue("104805");
				tipLabel.color = Color.red;
			}
			
			if (type == null)
			{
				type = UICreate.createLabel(this.gameObject, "", 0, 0,100, 30);
				type.depth = NGUITools.CalculateNextDepth(this.gameObject);
				type.name = "type";
				type.transform.localPosition = new Vector3(74, -182, 0);
				type.text="";
				type.color = Color.white;
			}
			
			// Replays the stored values. A setData call made before Start saw null labels and only
			// saved the fields, so this is where its text first appears.
			setData(_str1,_str2,_str3,_str4);
		}

        public void setData(int indexStr, string nameStr,string valueStr,int mode)
        {
			isShow = true;
			_str1 = indexStr;
			_str2 = nameStr;
			_str3 = valueStr;
			_str4 = mode;
			
			if (type != null)
			{
				type.text = string.Format(LanUtil.getValue("110561"),getValue(mode));
			}
			if (timeTxt != null)
			{
				timeTxt.text = string.Format(LanUtil.getValue("104806"),TimeTransform.getInstance().transSeconds5(_str1));
				// Cancelling first stops repeated setData calls from stacking several timers; the
				// first tick comes after 1 s, then every 1 s.
				CancelInvoke("onTimeFrame");
				InvokeRepeating("onTimeFrame",1,1f);
			}
			if (boTxt != null)
			{
				boTxt.text = string.Format(LanUtil.getValue("104807"),nameStr);
			}
			if (monsterTxt != null)
			{
				monsterTxt.text = string.Format(LanUtil.getValue("104808"),valueStr);
			}
			
        }

		/// <summary>
		/// Maps mode 0, 1 and 2 to localized text; any other mode gives an empty string, so the
		/// type line shows only its format text.
		/// </summary>
		private string getValue (int i){
			string str = "";
			switch(i){
				case 0:
					str = LanUtil.getValue(110253);
					break;
				case 1:
					str = LanUtil.getValue(110254);
					break;
				case 2:
					str = LanUtil.getValue(110255);
					break;
			}
			return str;
		}
		
		private void onTimeFrame()
		{
			
			// Clamped at zero. For example, starting from 2 the ticks show 1, then 0, then 0
			// again; the timer keeps running until destroy or the next setData.
			_str1--;
			if (_str1 <= 0)
			{
				_str1 = 0;
			}
			
			// timeTxt cannot be null here, because setData starts the timer only inside its
			// timeTxt null check.
			timeTxt.text = string.Format(LanUtil.getValue("104806"), TimeTransform.getInstance().transSeconds5(_str1));
			
		}
		
		public void setLocation(float x, float y, float z = 0)
		{
			gameObject.transform.localPosition = new Vector3(x, y, z);
		}
		
		public void destroy(){
			
			if (isShow)
			{
				CancelInvoke("onTimeFrame");
				isShow = false;
				
				if (bg != null)
				{
					bg = null;
				}
				// Clearing the static instance lets getInstance create a new panel after this one
				// is destroyed.
				instance = null;
				Destroy(gameObject);
			}
			
		}
		
    }
}
