/*
 * One row of the level reward list. createChildren builds a background, a claim button that starts
 * disabled, and a tip label, and setData fills them from a ProtoLvlReward. The button sends
 * s_GetLvAward with the row's level. When the reply arrives, LevelAwardWindow finds the matching
 * row and calls rGetAward to show it as claimed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class LevelAwardItem : DragListCell
{
	UISprite bg;
	Button getBtn;
	UILabel tipsLabel;
	List<ToolImage> imageArr;
	ToolImage image;
	/// <summary>
	/// Public so that LevelAwardWindow can read level and validate when it scrolls and when it
	/// matches claim replies.
	/// </summary>
	public ProtoLvlReward bc;

	protected override void createChildren ()
	{
		imageArr = new List<ToolImage>();
		base.createChildren();
		//背景
		if(bg == null)
		{
			bg = UICreate.createUISprite(gameObject,"defaultBaseboard6",114,0);
			bg.SetDimensions(453,99);
			bg.depth = 1;
			bg.name = "Bg";
		}
		//领取按钮
		if(getBtn == null)
		{
			getBtn = UICreate.createButton(gameObject,LanUtil.getValue(100353),280,0,105,52);
			getBtn.name = "GetBtn";
			getBtn.onClick = OnGetAward;
			getBtn.setDepth(3);
			getBtn.enable = false;
		}
		//提示文字
		if(tipsLabel == null)
		{
			tipsLabel = UICreate.createLabel(gameObject,"",40,63,100,30,20);
			tipsLabel.fontSize = 20;
			tipsLabel.depth = 3;
			tipsLabel.name = "tipsLabel";
		}
	}

	/// 领取奖励事件
	private void OnGetAward (GameObject go)
	{
		AppFacade.getInstance().SendNotification("s_GetLvAward",bc.level);
	}

	protected override void setData (object data)
	{
		bc = data as ProtoLvlReward;
		base.setData(data);

		// One ToolImage is built per reward item, spaced 82 units apart from x = -68, so item 2
		// sits at 96.
		for(int i = bc.items.Count,j = 0;j<i;j++)
		{
			GameObject go = UICreate.createGameObject(gameObject,0,0,0);
			go.AddComponent<UIDragPanelContents>();
			go.name = "ToolImage_"+j;
			image = go.AddComponent<ToolImage>();
			ToolVO vo = MoreUtil.PackVo(bc.items[j].id+"");
			vo.counts = bc.items[j].amount;
			vo.bind = bc.items[j].bind;
			image.setPackImageDepth(5);
			image.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
			image.cellType = CellType.Cell_Prop;
			image.setLocation(-68+j*82,0,0);
			image.Value = vo;
			imageArr.Add(image);
		}

		tipsLabel.text = string.Format(LanUtil.getValue(100361),transLvl(bc.level));

		// validate 0 keeps the claim text with the button disabled, 1 enables it, and any other
		// value shows text 100354 disabled, the same state rGetAward sets.
		if(bc.validate == 0)
		{
			getBtn.setText(LanUtil.getValue(100353));
			getBtn.enable = false;
		}else if(bc.validate == 1)
		{
			getBtn.setText(LanUtil.getValue(100353));
			getBtn.enable = true;
		}else
		{
			getBtn.setText(LanUtil.getValue(100354));
			getBtn.enable = false;
		}


	}

	// 等级转换为显示文字
	private string transLvl(int lvl)
	{
		// Above 1000 the level is split into two parts, so 2050 formats with 2 and 50. Otherwise
		// lvl % 1000 is followed by text 100363, so 85 gives 85 plus that suffix.
		if(lvl>1000)
		{
			return string.Format(LanUtil.getValue("100362"),lvl/1000,lvl%1000);
		}else
		{
			return lvl%1000+LanUtil.getValue("100363");
		}
	}

	//领取完奖励响应
	public void rGetAward()
	{
		getBtn.setText(LanUtil.getValue(100354));
		getBtn.enable = false;
	}

	public override void clean ()
	{
		base.clean();
		if(tipsLabel!=null)
		{
			tipsLabel.text = "";
			tipsLabel = null;
		}
		if(imageArr!=null && imageArr.Count>0)
		{
			for(int i = imageArr.Count,j =0; j<i;j++)
			{
				imageArr[j].Clean();
				imageArr[j] = null;
			}
			imageArr.Clear();
			imageArr = null;
		}
		// image refers to the last ToolImage built in setData, which is also held in imageArr.
		if(image!=null)
		{
			image.Clean();
			image = null;
		}
	}



}
