/*
 * Lazily created single panel on the main UI that shows the faction express countdown and
 * progress. GetInstance builds it on first use under DataUtils.getMainUIGo with a background
 * sprite and two labels. SetData fills both from localized templates, converting seconds through
 * TimeTransform.transSeconds5. DestroySubviews clears the static instance and destroys the
 * GameObject, so the next GetInstance builds a fresh panel.
 */
using System;
using UnityEngine;
public class FactionExpressTipPanel:MonoBehaviour
{
	private UISprite bgSprite;
	private UILabel timeLabel;
	private UILabel progressLabel;
	private static FactionExpressTipPanel instance;
	public static FactionExpressTipPanel GetInstance()
	{
		// Unity's overloaded == also reports a destroyed object as null, so a panel destroyed
		// elsewhere gets rebuilt here.
		if(FactionExpressTipPanel.instance==null)
		{
			FactionExpressTipPanel.instance=UICreate.create<FactionExpressTipPanel>(DataUtils.getMainUIGo,25f,396f);
			FactionExpressTipPanel.instance.gameObject.name="FactionExpressTipPanel";
			FactionExpressTipPanel.instance.CreateSubviews();
		}
		return FactionExpressTipPanel.instance;
	}
	private void CreateSubviews()
	{
		this.bgSprite=UICreate.createUISprite(this.gameObject,"task_bg",0f,0f);
		this.bgSprite.SetDimensions(240,80);
		this.bgSprite.transform.localPosition=new Vector3(0f+159f,0f-110f,0f+2f);
		this.bgSprite.name="BgSprite";
		this.bgSprite.depth=NGUITools.CalculateNextDepth(this.gameObject);
		// Both labels are children of the background sprite, so they move with it, and their y
		// positions of +10 and -20 are relative to the sprite.
		this.timeLabel=UICreate.createLabel(this.bgSprite.gameObject,"",0,0,100,30,20);
		this.timeLabel.depth=NGUITools.CalculateNextDepth(this.bgSprite.gameObject);
		this.timeLabel.name="TimeLabel";
		this.timeLabel.pivot=UIWidget.Pivot.Center;
		this.timeLabel.transform.localPosition=new Vector3(0f,0f+10f,0f);
		// Placeholder text shown until the first SetData call.
		this.timeLabel.text=string.Format(LanUtil.getValue(102425),"0:0");
		this.timeLabel.color=Color.white;
		this.progressLabel=UICreate.createLabel(this.bgSprite.gameObject,string.Format(LanUtil.getValue(102426),0),0,0,100,30,20);
		this.progressLabel.depth=NGUITools.CalculateNextDepth(this.bgSprite.gameObject);
		this.progressLabel.name="ProgressLabel";
		this.progressLabel.pivot=UIWidget.Pivot.Center;
		this.progressLabel.transform.localPosition=new Vector3(0f,0f-20f,0f);
		this.progressLabel.color=Color.white;
	}
	public void SetData(int leftTime,int progerss)
	{
		this.timeLabel.text=string.Format(LanUtil.getValue(102425),TimeTransform.getInstance().transSeconds5(leftTime));
		this.progressLabel.text=string.Format(LanUtil.getValue(102426),progerss);
	}
	public void DestroySubviews()
	{
		this.bgSprite=null;
		FactionExpressTipPanel.instance=null;
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
