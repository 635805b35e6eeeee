/*
 * Fills a given GameObject with the text and image for one title in the title-gain popup. init
 * picks the message from the title's type and remaining time, appends an extra line for title id
 * 1000001, and creates the label and sprite once each. With a null vo it only logs an error.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class TitleData
	{
		private UILabel tipsLabel;
		private string tips1;
		private UISprite TitleImage;

		public TitleVo vo;
		public void init(GameObject go)
		{
		if (vo == null) {
						DebugManager.LogError ("vo is null");
				} else {
			if (vo.type == 0 && vo.serverLeftTime == 0)
				tips1 = string.Format (LanUtil.getValue (101022), vo.name);
			else
				tips1 = string.Format (LanUtil.getValue (101000), vo.name);
			if(vo.id == 1000001)
			{
				tips1 = tips1 + "\n"+LanUtil.getValue(100510)+ "50\n";
			}
			if (tipsLabel == null) {
							tipsLabel = UICreate.createYellowLabel (go, "label", 0, 0, 100, 30, 20);
							tipsLabel.depth = NGUITools.CalculateNextDepth (go);
							tipsLabel.name = "tipsLabel";
							tipsLabel.text = tips1;
							tipsLabel.fontSize = 20;
							tipsLabel.pivot = UIWidget.Pivot.Center;
							tipsLabel.alignment = NGUIText.Alignment.Center;
							tipsLabel.transform.localPosition = new Vector3 (175, -100, 0);
						}
			if( TitleImage == null)
			{   
				// The sprite name is the title id as a string, so each title's image is looked up
				// by its id.
				TitleImage = UICreate.createUISprite(go,vo.id.ToString(),178,-60);

				TitleImage.SetDimensions (250,65);
				TitleImage.depth = 1;
				TitleImage.name = "titleImage";
				TitleImage.MakePixelPerfect();
			}

		}
	}
	}
}
