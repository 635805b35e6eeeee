using System.Collections.Generic;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	/// <summary>
	/// The fashion and title windows' shared state: the fashions by id, the preview by part, the
	/// item shown in tips, the level message and the stats, and the one highlight of the chosen
	/// cell, of the chosen title and of the worn fashion.
	/// </summary>
	public static class FashionUtil
	{
		public static Dictionary<string, PackUpdateVO> fashionDic = new Dictionary<string, PackUpdateVO>();
		/// <summary>Fashions previewed on the avatar, by part.</summary>
		public static Dictionary<int, EquipVO> preViewVo = new Dictionary<int, EquipVO>();
		public static ToolVO tipsVo;
		public static Proto81400606 msg;
		public static Dictionary<int, int> fashionPro = new Dictionary<int, int>();
		public static Dictionary<int, int> titleProp = new Dictionary<int, int>();
		/// <summary>Set when the title list must be drawn again.</summary>
		public static bool REFRESH;
		public static int depth;

		private static UIAtlasSimpleBg lightBg;
		private static UIAtlasSimpleBg lightTitleBg;
		private static UIAtlasSimpleBg pinarelloBg;

		public static void showLightBg(GameObject parent, bool isShow)
		{
			lightBg = show(lightBg, "fashion_select", parent, isShow, 0, 170, 178);
		}

		public static void showLightTitleBg(GameObject parent, bool isShow, int depth = 0)
		{
			lightTitleBg = show(lightTitleBg, "title_select", parent, isShow, depth, 280, 90);
		}

		/// <summary>The mark of the fashion being worn.</summary>
		public static void showPinarelloBg(GameObject parent, bool isShow)
		{
			pinarelloBg = show(pinarelloBg, "fashion_wear", parent, isShow, 1, 170, 178);
		}

		private static UIAtlasSimpleBg show(UIAtlasSimpleBg bg, string sprite, GameObject parent, bool isShow, int bgDepth, int w, int h)
		{
			if (bg == null) {
				if (!isShow || parent == null) return null;
				bg = UICreate.createUIAtlasSimpleBg(parent, "", 0, 0, w, h, 0);
				bg.setUIAtlas(MyUISettings.atlas, sprite);
				bg.type = UISprite.Type.Sliced;
			}
			if (parent != null) bg.gameObject.transform.parent = parent.transform;
			bg.gameObject.SetActive(isShow);
			bg.setDepth(bgDepth);
			bg.setLocation(0, 0, 0);
			return bg;
		}
	}
}
