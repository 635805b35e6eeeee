using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// The faction shop's entries shown so far, by item id; a click on one opens its buy window.
	/// </summary>
	public static class FactionShopUtil
	{
		public static Dictionary<string, FactionShopListVO> shopWindowData;

		public static void onItemClick(string id)
		{
			FactionShopListVO vo;
			if (shopWindowData == null || id == null || !shopWindowData.TryGetValue(id, out vo)) return;
			FactionShopBuyWindow.getInstance().showWindow(vo);
		}
	}
}
