/*
 * Builds a fixed window that lists the escort reward of each car entry in the delivery config.
 * OnStart reads the "cars" section of DeliveryData's config into configData, and then InitUI draws
 * one row per entry: a divider, a flag icon from the factionExpress atlas, and a colored label
 * naming the entry and its first two rewards. destroy releases that atlas after the base teardown.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class DeliveryAward : Window
{
	private UISprite titleBg;
	
	private UIAtlasSimpleBg titleLabel = null;
	
	private GameObject detailObj;
	
	private UISprite awardBg;
	private UISprite awardBg1;
	
	private UIAtlasSimpleBg flagIcon = null;//车旗icon
	
	private UILabel awardLabel;
	
	private UISprite cutoff;
	
	private UILabel tipsLabel;
	
	private string[] colorArray = new string[3]{"[00FF00]","[00FFFF]", "[FFFF00]"};
	
	Dictionary<string, object> configData;

	List<object> awardList;
	
	private static DeliveryAward instance = null;
	
	protected override void OnStart ()
	{
		base.OnStart();
		base.bg.spriteName = "defaultBaseboard0";
		this.setSize(478, 312);
		configData = JsonUtil.getMiniObject (DeliveryData.getConfig (), "cars") as Dictionary<string, object>;
		awardList = new List<object> ();
		InitUI();
	}
	
	private void InitUI ()
	{
		titleBg = UICreate.createUISprite(gameObject, "firstTipTitleBg", 231, -40);
		titleBg.SetDimensions (453, 30);
		titleBg.name = "titleBg";
		titleBg.depth = 1;
		
		titleLabel = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("factionExpress", "lable", "uiatlas"), 231, -37);//押运奖励的标题
		titleLabel.name = "title";
		titleLabel.depth = 2;
		
		detailObj = UICreate.createGameObject(content.gameObject, 0, 0);
		detailObj.name = "detailObj";
		
		awardBg = UICreate.createUISprite(detailObj, "defaultBaseboard10", 239, -105);
		awardBg.name = "awardBg";
		awardBg.SetDimensions(436, 186);
		awardBg.depth = 2;
		
		awardBg1 = UICreate.createUISprite(detailObj, "defaultBaseboard6", 239, -105);
		awardBg1.name = "awardBg";
		awardBg1.SetDimensions(416, 168);
		awardBg1.depth = 2;
		
		//列出Config配置文件里面所有阵营的押运奖励数据
		int configCount = configData.Count;
		// Entries are read by index as "0", "1" and so on, and each row sits 53 px below the
		// previous one, so row 1's label is at y = -64 - 53 = -117. configData can hold at most
		// three entries, since colorArray has three colors.
		for (int i=0; i<configCount; i++) {
			
			awardList = JsonUtil.getMiniObject (configData, i+".award") as List<object>;
			// Dividers go between rows, so the last row gets none.
			if(i != (configCount - 1)){
				
				cutoff = UICreate.createUISprite(detailObj, "cutoffRule", 239, -80-(i)*53);
				cutoff.SetDimensions(400, 2);
				cutoff.depth = 3;
			}
			flagIcon = UICreate.createUIAtlasSimpleBg (detailObj, UrlManager.ModuleAtlasPath ("factionExpress", i+"", "uiatlas"), 72, -54 -(i)*53, 48, 40);
			flagIcon.depth = 3;

			string awardString = colorArray [i];

			int award0 = JsonUtil.getInt (awardList, "0.0");
			int award1 = JsonUtil.getInt (awardList, "1.0");
			// An id below 100 is an index into ToolUtil.Money, and any other id is looked up as an
			// item through MoreUtil.getVoById. The second field of each award pair is appended
			// after its name, and only awards 0 and 1 are shown.
			awardString += LanUtil.StringProfile(new string[]{JsonUtil.getString (configData, i+".name"), "：", award0 < 100 ? ToolUtil.Money[award0] : MoreUtil.getVoById(award0.ToString()).name, JsonUtil.getString (awardList,"0.1"),"、", award1 < 100 ? ToolUtil.Money[award1] : MoreUtil.getVoById (award1.ToString()).name, JsonUtil.getString (awardList, "1.1"), "\n"});//绿色车排名奖励 显示:  绿车运输到s：银两X10000、礼卷X2
			awardLabel = UICreate.createLabel(detailObj, awardString, 96, -64-(i)*53 );
			awardLabel.fontSize = 20;
			awardLabel.depth = 3;
			awardLabel.name = "awardLabel_"+i;
		}
		
		tipsLabel = UICreate.createYellowLabel(content.gameObject, LanUtil.getValue (107302), 25, -224);
		tipsLabel.spacingY = 3;
		tipsLabel.depth = 3;
		tipsLabel.name = "tipsLabel";
	}
	
	public override void destroy ()
	{
		base.destroy ();
		// The shared factionExpress atlas is released only after the base teardown.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath ("factionExpress","uiatlas"));
	}
}
