/*
 * Shows a tab for refining a pet's three souls: three soul pool items, a material and copper cost
 * line, and an auto-buy checkbox with a gold cost. init resets any existing soul items and their
 * effects, builds the UI once through createUI, and sends "sGetPetSoul" when a pet is selected.
 * The reply reaches setSoulData, which stores the VO and runs delaySetData 0.4 seconds later to
 * request money and fill the three items. setPanelMoney stores the gold need that
 * setNeedMoneyLabel displays, and forgeSoulReturn reports each refine result. The checkbox state
 * is kept in MountAndPetDataCenter.petSoulAutoBuy, so it survives between openings of the tab.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class PetForgeSoul : MonoBehaviour, ITabbed
{
	public CheckBox buySomething;

	/// <summary>
	/// Read from the soul config in createUI and later parsed with int.Parse in delaySetData, so it
	/// must hold digits by then; onBoxChange leaves the cost labels alone while it is still "0".
	/// </summary>
	public string needID = "0";

	public int needCount = 0;

	private PetSoulItem tianSoul;

	private PetSoulItem diSoul;

	private PetSoulItem mingSoul;

	private GameObject content;

	private PetSoulVO thisPetSoulVO;

	private UILabel desLab;

	private MoneyLabel copperLab;

	private Dictionary<string, object> soulData;

	private MoneyLabel moneylab;

	private UILabel moneyCost;

	/// <summary>
	/// Assigned only at the end of createUI, so getInstance returns null until some panel has been
	/// built through init.
	/// </summary>
	private static PetForgeSoul instance = null;

	private PetMaterialPanel clickDescPanel;

	private UIAtlasSimpleBg bg01;

	private UIAtlasSimpleBg bg02;

	private UIAtlasSimpleBg bg03;

	private UILabel lblTip;

	/// <summary>
	/// Set once createUI finishes; init checks it so later calls reuse the existing UI.
	/// </summary>
	private bool isCreate = false;

	private bool isWaiting;

	/// <summary>
	/// Stays null until setPanelMoney runs, and setNeedMoneyLabel does nothing while it is null.
	/// </summary>
	public Proto.Proto51400152 needMoney;

	private void Start()
	{
		base.gameObject.name = "PetForgeSoul";
		base.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Builds every child object under a new content panel and reads the needed material and copper
	/// from the config entry under key "1".
	/// </summary>
	private void createUI()
	{
		soulData = MountEvolutionConfig.getSoulConfig();
		content = UICreate.createGameObject(base.gameObject, 0f, 0f, 0f);
		content.AddComponent<UIPanel>();
		// One above CutePetWindow.depth so this panel draws over the window.
		content.GetComponent<UIPanel>().depth = CutePetWindow.depth + 1;
		content.transform.localPosition = new Vector3(0f, 10.6f, 0f);
		content.name = "soulDataUI";
		lblTip = UICreate.createYellowLabel(content, "长按按钮可连续点击", 326, -421, 100, 30, 20);
		// Each of the three soul items is built the same way: new object, PetSoulItem, pool
		// effect, parent under content, button label, then x 113, 345 or 575 at y -195.
		GameObject tianSoulObj = new GameObject();
		tianSoul = tianSoulObj.AddComponent<PetSoulItem>();
		tianSoul.loadSoulPoolEffect("GUI_chongWu_rongHe_blue", "blue");
		tianSoulObj.transform.parent = content.transform;
		tianSoul.setBtnLabel(LanUtil.getValue("105402"));
		tianSoulObj.transform.localPosition = new Vector3(113f, -195f, -1f);
		tianSoulObj.name = "tianSoul";
		tianSoulObj.transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject diSoulObj = new GameObject();
		diSoul = diSoulObj.AddComponent<PetSoulItem>();
		diSoul.loadSoulPoolEffect("GUI_chongWu_rongHe_purple", "purple");
		diSoulObj.transform.parent = content.transform;
		diSoul.setBtnLabel(LanUtil.getValue("105403"));
		diSoulObj.transform.localPosition = new Vector3(345f, -195f, -1f);
		diSoulObj.name = "diSoul";
		diSoulObj.transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject mingSoulObj = new GameObject();
		mingSoul = mingSoulObj.AddComponent<PetSoulItem>();
		mingSoul.loadSoulPoolEffect("GUI_chongWu_rongHe_red", "red");
		mingSoulObj.transform.parent = content.transform;
		mingSoul.setBtnLabel(LanUtil.getValue("105404"));
		mingSoulObj.transform.localPosition = new Vector3(575f, -195f, -1f);
		mingSoulObj.name = "mingSoul";
		mingSoulObj.transform.localScale = new Vector3(1f, 1f, 1f);
		desLab = UICreate.createLabel(content, string.Empty, 0, 0, 100, 30, 20);
		desLab.alignment = NGUIText.Alignment.Left;
		desLab.transform.localPosition = new Vector3(50f, -390f, 0f);
		desLab.effectStyle = UILabel.Effect.None;
		copperLab = UICreate.createMoneyLabel(content, 0, 275f, -390f, -0.01f);
		copperLab.setLabelEffct(UILabel.Effect.None);
		moneylab = UICreate.createMoneyLabel(content, 3, 380f, -420f, -0.01f);
		moneylab.setLabelEffct(UILabel.Effect.None);
		moneyCost = UICreate.createYellowLabel(content, LanUtil.getValue("105405"), 0, 0, 100, 30, 20);
		moneyCost.transform.localPosition = new Vector3(320f, -420f, 0f);
		// The gold cost stays hidden until the checkbox is selected, and the checkbox itself stays
		// hidden until moneyChange runs.
		moneyCost.gameObject.SetActive(false);
		moneylab.gameObject.SetActive(false);
		buySomething = UICreate.createCheckBox(content, "checkbox", 0, 0);
		buySomething.setLabelEffect(UILabel.Effect.None);
		buySomething.name = "autoUseBox";
		buySomething.setLocation(25, -420, 0);
		buySomething.setText(LanUtil.getValue("105407"));
		buySomething.gameObject.SetActive(false);
		buySomething.onStateChange = onBoxChange;
		needID = JsonUtil.getString(soulData, "1.needDanMedicineID.0");
		needCount = JsonUtil.getInt(soulData, "1.needDanMedicine.0");
		desLab.text = "[684025]" + LanUtil.getValue("105406") + "[-]" + ToolUtil.makeMaterialString5(needID, needCount, desLab, 2, true);
		copperLab.setText(MoneyConfig.makeMoneyString2(JsonUtil.getInt(soulData, "1.needMoney.0"), 4, true));
		// Places the copper label 30 units right of desLab's right edge, using the width after the
		// text is set; for example, x 50 and width 200 give copperX 280.
		float copperX = desLab.transform.localPosition.x + desLab.width + 30f;
		copperLab.transform.localPosition = new Vector3(copperX, -390f, 0f);
		setNeedMoneyLabel();
		clickDescPanel = content.AddComponent<PetMaterialPanel>();
		clickDescPanel.setType(2);
		clickDescPanel.setVPositon(new Vector3(600f, -421f, 0f));
		// The backgrounds are parented to this object, not content, at the same x columns as the
		// three soul items.
		bg01 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("pet", "pool_bg", "uiatlas"), 115f, -184f, 220, 352, -1f);
		bg02 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("pet", "pool_bg", "uiatlas"), 347f, -184f, 220, 352, -1f);
		bg03 = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("pet", "pool_bg", "uiatlas"), 577f, -184f, 220, 352, -1f);
		isCreate = true;
		instance = this;
	}

	/// <summary>
	/// The VO is stored at once but applied only after a 0.4 second Invoke; nothing is scheduled if
	/// the game object is null.
	/// </summary>
	public void setSoulData(PetSoulVO vo)
	{
		thisPetSoulVO = vo;
		if (!(base.gameObject == null))
		{
			Invoke("delaySetData", 0.4f);
		}
	}

	public void delaySetData()
	{
		// The null checks cover the case where dispose has already cleared the soul items before
		// the delayed call fires.
		if (!(tianSoul == null) && !(diSoul == null) && !(mingSoul == null) && !(base.gameObject == null))
		{
			petUtils.requestMoney(int.Parse(needID), needCount, JsonUtil.getInt(soulData, "1.needMoney.0"));
			moneyChange();
			// The third argument tags the item as 1 sky, 2 earth or 3 life, the same numbering
			// forgeSoulReturn reads from soul_type.
			tianSoul.setSoul(thisPetSoulVO.sky_soul, thisPetSoulVO.sky_value, 1);
			diSoul.setSoul(thisPetSoulVO.earth_soul, thisPetSoulVO.earth_value, 2);
			mingSoul.setSoul(thisPetSoulVO.life_soul, thisPetSoulVO.life_value, 3);
		}
	}

	/// <summary>
	/// Shows the checkbox, restores its saved state, redraws both cost strings and moves the copper
	/// label, then shows the gold cost only if auto-buy is selected.
	/// </summary>
	public void moneyChange()
	{
		buySomething.gameObject.SetActive(true);
		buySomething.Selected = MountAndPetDataCenter.petSoulAutoBuy;
		desLab.text = "[684025]" + LanUtil.getValue("105406") + "[-]" + ToolUtil.makeMaterialString5(needID, needCount, desLab, 2, true);
		copperLab.setText(MoneyConfig.makeMoneyString2(JsonUtil.getInt(soulData, "1.needMoney.0"), 4, true));
		float copperX = desLab.transform.localPosition.x + desLab.width + 30f;
		copperLab.transform.localPosition = new Vector3(copperX, -390f, 0f);
		setNeedMoneyLabel();
		moneyCost.gameObject.SetActive(buySomething.Selected);
		moneylab.gameObject.SetActive(buySomething.Selected);
	}

	public void setPanelMoney(Proto.Proto51400152 data)
	{
		needMoney = data;
		setNeedMoneyLabel();
	}

	private void setNeedMoneyLabel()
	{
		if (needMoney != null)
		{
			moneylab.setText(MoneyConfig.makeMoneyString2(needMoney.need_gold, 3, true));
		}
	}

	/// <summary>
	/// Saves the new state globally so moneyChange can restore it later; while auto-buy is on, the
	/// long-press tip is hidden and the gold cost is shown.
	/// </summary>
	private void onBoxChange(bool state)
	{
		setNeedMoneyLabel();
		MountAndPetDataCenter.petSoulAutoBuy = state;
		if (needID != "0")
		{
			moneyCost.gameObject.SetActive(buySomething.Selected);
			moneylab.gameObject.SetActive(buySomething.Selected);
			lblTip.gameObject.SetActive(!buySomething.Selected);
		}
	}

	public void forgeSoulReturn(PetSoulVO vo)
	{
		// When refine_flag is 0, the effect flag is cleared, an alert is shown and the cost labels
		// are redrawn. Any other flag shows an alert for the soul type with refine_value appended,
		// and soul_type values outside 1–3 show nothing.
		if (vo.refine_flag == 0)
		{
			petUtils.isPlayingSoulEffect = false;
			OperateAlert.getInstance().show(LanUtil.getValue("105408"));
			setNeedMoneyLabel();
			desLab.text = "[684025]" + LanUtil.getValue("105406") + "[-]" + ToolUtil.makeMaterialString5(needID, needCount, desLab, 2, true);
			copperLab.setText(MoneyConfig.makeMoneyString2(JsonUtil.getInt(soulData, "1.needMoney.0"), 4, true));
			float copperX = desLab.transform.localPosition.x + desLab.width + 30f;
			copperLab.transform.localPosition = new Vector3(copperX, -390f, 0f);
		}
		else
		{
			switch (vo.soul_type)
			{
			case 1:
				OperateAlert.getInstance().show(LanUtil.getValue("105409") + vo.refine_value);
				break;
			case 2:
				OperateAlert.getInstance().show(LanUtil.getValue("105410") + vo.refine_value);
				break;
			case 3:
				OperateAlert.getInstance().show(LanUtil.getValue("105411") + vo.refine_value);
				break;
			}
		}
	}

	/// <summary>
	/// Each existing soul item gets currentLvl and oldValue set to -1 and its effect objects
	/// destroyed, so the next data starts from a clean state. Data is requested only when
	/// currentSelectPet is non-zero.
	/// </summary>
	public void init()
	{
		petUtils.isPlayingSoulEffect = false;
		if (tianSoul != null)
		{
			tianSoul.currentLvl = -1;
			tianSoul.oldValue = -1;
			tianSoul.destroyEffectGo();
			tianSoul.destroyClickEffectGo();
			tianSoul.destroyFlyEffectGo();
		}
		if (diSoul != null)
		{
			diSoul.currentLvl = -1;
			diSoul.oldValue = -1;
			diSoul.destroyEffectGo();
			diSoul.destroyClickEffectGo();
			diSoul.destroyFlyEffectGo();
		}
		if (mingSoul != null)
		{
			mingSoul.currentLvl = -1;
			mingSoul.oldValue = -1;
			mingSoul.destroyEffectGo();
			mingSoul.destroyClickEffectGo();
			mingSoul.destroyFlyEffectGo();
		}
		if (!isCreate)
		{
			createUI();
		}
		if (MountAndPetDataCenter.currentSelectPet != 0)
		{
			AppFacade.getInstance().SendNotification("sGetPetSoul");
		}
	}

	public static PetForgeSoul getInstance()
	{
		return instance;
	}

	public void dispose()
	{
		petUtils.isPlayingSoulEffect = false;
		StopCoroutine("delaySetData");
		if (mingSoul != null)
		{
			// The labels are reset to zero-cost text before the items are released.
			desLab.text = "[684025]" + LanUtil.getValue("105412") + "[-]" + MoneyConfig.makeMoneyString(0, 1, true, "563311");
			moneylab.setText(MoneyConfig.makeMoneyString2(0, 3, true));
		}
		if (tianSoul != null)
		{
			tianSoul.resetData();
			diSoul.resetData();
			mingSoul.resetData();
		}
		// Nulling each item makes any pending delaySetData call skip its work.
		if (tianSoul != null)
		{
			tianSoul.dispose();
			tianSoul = null;
		}
		if (diSoul != null)
		{
			diSoul.dispose();
			diSoul = null;
		}
		if (mingSoul != null)
		{
			mingSoul.dispose();
			mingSoul = null;
		}
		if (clickDescPanel != null)
		{
			clickDescPanel.dispose();
			clickDescPanel = null;
		}
		if (bg01 != null)
		{
			bg01.Clean();
			bg01 = null;
		}
		if (bg02 != null)
		{
			bg02.Clean();
			bg02 = null;
		}
		if (bg03 != null)
		{
			bg03.Clean();
			bg03 = null;
		}
		// Unloads the three refine effects and the three pool effects that the soul items loaded.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongWu_jingLian_blue", "effects/petMount"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongwu_jinglian_prp", "effects/petMount"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongWu_jingLian_red", "effects/petMount"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongWu_rongHe_red", "effects/petMount"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongWu_rongHe_purple", "effects/petMount"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_chongWu_rongHe_blue", "effects/petMount"));
	}

	/// <summary>
	/// Returns true whatever the value of isCreate.
	/// </summary>
	public bool isCreated()
	{
		return true;
	}

	public string getTitle()
	{
		return LanUtil.getValue("105413");
	}

	/// <summary>
	/// Same fixed string that Start assigns as the game object's name.
	/// </summary>
	public string getEnglishTitle()
	{
		return "PetForgeSoul";
	}
}
