/*
 * Renders one recharge option. InitItem builds a background, ingot and rmb icons, two NumberImage
 * counters and a description label; SetData then fills them from a PayAmountObject. InitItem must
 * run before SetData, because SetData writes straight into the counters. After setting the
 * numbers, a coroutine waits one frame and shifts the counters and the ingot icon by the number of
 * digits in the ingot amount. UnloadSubviews releases the atlas sprites.
 */
using System.Collections;
using UnityEngine;

public class PayIngotItem: MonoBehaviour
{
	private UIAtlasSimpleBg bgSprite;
	private UIAtlasSimpleBg ingotIcon;
	private UIAtlasSimpleBg rmbIcon;
	private NumberImage ingotNum;
	private NumberImage rmbNum;
	private UILabel descLabel;
	public int cellIndex = 0;
	private int bandGoldCount = 0;

	/// <summary>
	/// Public so that the owning list cell can read ingot and waresid when clicked.
	/// </summary>
	public PayAmountObject amountObject;
	
	public void InitItem()
	{
		bgSprite = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("vip", "pay_amount_bg", "uiatlas"), 0, 0, 1, 1, 0);
		bgSprite.gameObject.name = "ItemBackground";
		bgSprite.depth = 1;    
		bgSprite.MakePixelPerfect();

		ingotIcon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("vip", "pay_big_ingot", "uiatlas"), 78, -7, 1, 1, 0);
		ingotIcon.gameObject.name = "IngotIcon";
		ingotIcon.depth = 2;
		ingotIcon.MakePixelPerfect();
		
		rmbIcon = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("vip", "pay_rmb", "uiatlas"), -110, 50, 1, 1, 0);
		rmbIcon.gameObject.name = "RMBIcon";
		rmbIcon.depth = 2;
		rmbIcon.MakePixelPerfect();
		
		ingotNum = UICreate.create<NumberImage>(gameObject, 0, 0, 0);
		ingotNum.prefix = "pay";
		ingotNum.numWidth = 31;
		ingotNum.setDimensions(36, 46);
		
		rmbNum = UICreate.create<NumberImage>(gameObject, 0, 0, 0);
		// This position is replaced by setIngotPos after each SetData.
		rmbNum.setLocation(-76, 56, 0);
		rmbNum.prefix = "pay";
		rmbNum.numWidth = 25;
		rmbNum.setDimensions(29, 37);

		// Starts with empty text; UpdateUIStyle only ever activates it.
		descLabel = UICreate.createLabel(gameObject, "", 0, 0);
		descLabel.name = "DescLabel";
		descLabel.text = "";
		descLabel.fontSize = 20;
		descLabel.depth = 2;
		descLabel.pivot = UIWidget.Pivot.Center;
		descLabel.transform.localPosition = new Vector3(-4, -64, 0);
	}

	public void UpdateUIStyle(int status)
	{		
		// Activates the label only during the serving activity period and for a non-negative
		// status; it never deactivates it.
		if (AssemblyCSharp.MainWinUtil.isInServingActivityPeriod && status >= 0) {
			descLabel.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// 向界面元素填充数据
	/// </summary>
	/// <param name="obj"></param>
	public void SetData(PayAmountObject obj){
		amountObject = obj;
		ingotNum.setNum(obj.ingot, "");
		// The digit count of the ingot amount (for example, 680 gives 3) drives the layout in
		// setIngotPos.
		int digit = obj.ingot.ToString().Length;
		StartCoroutine(setIngotPos (digit));
		rmbNum.setNum(obj.rmb, "");
		UpdateUIStyle(0);

	}

	IEnumerator setIngotPos(int digit)
	{
		yield return 0;
		// Each extra digit moves the widgets right; with 3 digits, ingotNum x = -48+42 = -6,
		// ingotIcon x = 17+36 = 53 and rmbNum x = -132+75 = -57.
		ingotNum.setLocation(-48+14*digit, -10, 0);
		ingotIcon.setLocation(17+12*digit, -7, 0);
		rmbNum.setLocation(-132+25*digit, 49, 0);
	}
	
	public void UnloadSubviews()
	{
		if (bgSprite != null) {	
			bgSprite.Clean();
			bgSprite = null;
		}

		if (ingotIcon != null) {	
			ingotIcon.Clean();
			ingotIcon = null;
		}

		if (rmbIcon != null) {			
			rmbIcon.Clean();
			rmbIcon = null;
		}

		descLabel = null;
	}

}
