/*
 * Shows one carving hole. initUI works out once whether the current cloak level has reached the
 * hole's unlock level, and builds the hole's icon, background, effect label and name label.
 * refresh puts an inserted item into the hole by setting vo, and carvingOut clears it again.
 * CarvingWindow reads vo to add up force. Clicking the icon shows either a lock notice or the
 * item's details.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class CarvingHole:MonoBehaviour
{
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private UIAtlasSimpleBg holeIcon;
	private UIAtlasSimpleBg skillGrid;
	private UILabel effLbl;
	private UILabel nameLbl;

	public int holeId;
	public int unLockLvl;
	public ToolVO vo;

	public void initUI(int hid,int lvl)
	{
		holeId = hid;
		unLockLvl = lvl;
		// The click handler captures this value, so it keeps the state from the time initUI ran
		// even if the level changes later.
		var actived = PiFengWindow.currAct.lvl >= unLockLvl;// 是否激活

		var holeName = JsonUtil.getString (PiFengUtil.getConfig (), "hole." + holeId + ".cname");
		holeIcon = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("pifeng", "wjhicon"), 0, 0);
		holeIcon.depth = 1;

		skillGrid = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("pifeng", actived ? "yijihuo" : "weijihuo"), 0, 0);
		skillGrid.depth = 2;

		// A locked hole shows its lock description in red. An unlocked hole starts with an empty
		// effect text.
		effLbl = UICreate.createLabel (gameObject, actived ? "" : JsonUtil.getString (PiFengUtil.getConfig (), "hole." + holeId + ".lockDes"),0,0);
		effLbl.pivot = UIWidget.Pivot.Center;
		effLbl.transform.localPosition = new Vector3 (0, -80, 0);
		effLbl.color = actived ? new Color (1, 1, 1) : new Color (1, 0, 0);
		effLbl.depth = 1;
		effLbl.fontSize = 18;

		nameLbl = UICreate.createLabel (gameObject, JsonUtil.getString (PiFengUtil.getConfig (), "hole." + holeId + ".name"), 0, 0);
		nameLbl.pivot = UIWidget.Pivot.Center;
		nameLbl.transform.localPosition = Vector3.zero;
		nameLbl.depth = 3;

		// The collider matches the icon's size at creation, so clicks anywhere on the icon trigger
		// the handler.
		var icon_collider = holeIcon.gameObject.AddComponent<BoxCollider>();
		icon_collider.size = new Vector3(holeIcon.width, holeIcon.height);
		UIEventListener.Get(icon_collider.gameObject).onClick = go=>
		{
			if(!actived){
				OperateAlert.getInstance().show(LanUtil.getValue(112400));
			}
			else if(vo!=null)
			{
				ItemDetailUtil.openDetail(41,vo);
			}
		};
	}


	/// <summary>
	/// Puts the hole back to its empty look. Clearing vo makes getForce skip this hole.
	/// </summary>
	public void carvingOut()
	{
		holeIcon.Url = UrlManager.ModuleAtlasPath ("pifeng", "wjhicon");
		effLbl.text = "";
		nameLbl.text = JsonUtil.getString (PiFengUtil.getConfig (), "hole." + holeId + ".name");
		nameLbl.transform.localPosition = Vector3.zero;
		vo = null;
	}
	public void refresh(Proto.ClothInsertInfo cloth=null)
	{
		// An id of 0 means nothing is inserted, and the hole keeps whatever it showed before.
		if (cloth.id == 0)
			return;
		vo = MoreUtil.PackVo (cloth.id.ToString ());
		holeIcon.Url = UrlManager.ModuleAtlasPath ("pifeng", JsonUtil.getString (PiFengUtil.getConfig (), "hole." + holeId + ".cname"));
		nameLbl.text = vo.name;
		nameLbl.color = new Color (1, 0.82f, 0);
		nameLbl.transform.localPosition = new Vector3 (0, -64, 0);
		effLbl.text = string.Format("[00ff00]{0}", getAttribute(vo));
		// The label moves down 9 units for each attribute row. For example, 3 rows give -86 - 27 =
		// -113.
		effLbl.transform.localPosition = new Vector3(0, -86 - 9 * (vo.allEmentList != null ? vo.allEmentList.Count : (vo.proList != null ? vo.proList.Count : 0)), 0);
	}

	/// <summary>
	/// Builds one line per attribute. allEmentList wins over proList when both exist, and a null
	/// item gives an empty string.
	/// </summary>
	public string getAttribute(ToolVO bo)
	{
		if(bo == null) return "";
		var temp = "";
		if (bo.allEmentList != null) 
		{
			for (var i = 0; i < bo.allEmentList.Count; i++)
			{
				var element = bo.allEmentList [i] as List<object>;
				// Each entry is a list of the form [key, value]. Only these two keys get a percent
				// sign: ["all_element_attack_multi", 5] becomes name + "：5%\n".
				if (element [0].ToString () == "all_element_attack_multi" ||
					element [0].ToString () == "all_element_defence_multi") {
					temp += IntensifyUtil.switchProStringToName (element [0].ToString ()) + "：" + element [1] + "%\n";
				} else {
					temp += IntensifyUtil.switchProStringToName (element [0].ToString ()) + "：" + element [1] + "\n";
				}
			}
		}
		else if(bo.proList != null) 
		{
			for(int i = 0; i < bo.proList.Count; i++)
			{
				var element = bo.proList [i] as List<object>;

				temp += IntensifyUtil.switchProStringToName (element [0].ToString ()) + "：" + element [1] + "\n";
			}
		}

		return temp;
	}
}
