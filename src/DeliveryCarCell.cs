/*
 * Implements one selectable car card. InitUI builds the background, car image, name and health
 * labels and a check box, and SetData fills them from vo according to its type. The check box
 * forwards selections to OnSelectHandler.
 */
using UnityEngine;
using AssemblyCSharp;

public class DeliveryCarCell : MonoBehaviour
{
	private UISprite bgSprite;
	
	private UIAtlasSimpleBg carSprite;
	
	private UILabel nameLabel;
	
	private UILabel healthLabel;
	
	public CheckBox selectBox = null;
	
	public CarSelectedHandler OnSelectHandler;
	
	public CarVo vo = null;
	
	public void InitUI()
	{
		bgSprite = UICreate.createUISprite(gameObject, "defaultBaseboard3", 0, 0);
		bgSprite.name = "BgSprite";
		bgSprite.SetDimensions(300, 386);
		bgSprite.depth = 5;
		
		carSprite = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionExpress","greenCar","uiatlas"), 3, 35);
		carSprite.name = "CarSprite";
		carSprite.depth = 6;
		
		nameLabel = UICreate.createLabel(gameObject);
		nameLabel.name = "NameLabel";
		nameLabel.transform.localPosition = new Vector3(-64, -116, 0);
		nameLabel.depth = 6;
		
		healthLabel = UICreate.createLabel(gameObject, "");
		healthLabel.name = "healthLabel";
		healthLabel.transform.localPosition = new Vector3(-64, -138, 0);
		healthLabel.depth = 6;
		
		selectBox = UICreate.createCheckBox(gameObject, "", -80, -168);
		selectBox.name = "SelectBox";
		selectBox.onStateChange = OnSelectBoxClick;
		selectBox.setDepth(6);
		selectBox.setLabelColor(Color.white);
		// Fires the handler at once if one is already assigned, reporting this card's car as
		// selected; in that case vo must be set before InitUI.
		OnSelectBoxClick(true);
	}
	
	public void SetData()
	{
		if(vo == null)
			return;
		string colorString = "";
		// Types 0, 1 and 2 each pick a color tag and a car image. Any other type leaves the color
		// empty and keeps the previous image.
		switch(vo.type){
		case 0:
			colorString = "[229a26]";
			break;
		case 1:
			colorString = "[1f9fbb]";
			break;
		case 2:
			colorString = "[ffff00]";
			break;
		}
		
		healthLabel.text = colorString + LanUtil.getValue(107307) + vo.health.ToString() + "[-]";
		nameLabel.text = colorString + vo.name + "[-]";
		switch(vo.type){
		case 0:
			carSprite.Url = UrlManager.ModuleAtlasPath("factionExpress","greenCar","uiatlas");
			break;
		case 1:
			carSprite.Url = UrlManager.ModuleAtlasPath("factionExpress","blueCar","uiatlas");
			break;
		case 2:
			carSprite.Url = UrlManager.ModuleAtlasPath("factionExpress","goldCar","uiatlas");
			break;
		}
		
		// A zero price shows the free-text string. Otherwise the price and the currency name from
		// ToolUtil.Money[moneyType] are formatted into the text.
		if(vo.money == 0)
			selectBox.setText(colorString + LanUtil.getValue(107308)+"[-]");
		else
			selectBox.setText(colorString + string.Format(LanUtil.getValue(107309), vo.money, ToolUtil.Money[vo.moneyType]));
	}
	
	public void OnSelectBoxClick(bool state)
	{
		// Only a change to the checked state is reported; unchecking is ignored.
		if(OnSelectHandler != null && state)
			OnSelectHandler((CarType)vo.type, state);
	}
	
	/// <summary>
	/// Drops references, cleans the car image and blanks the labels. The GameObject and selectBox
	/// are left in place.
	/// </summary>
	public void Destroy()
	{
		if(bgSprite != null)
			bgSprite = null;
		if(carSprite != null){
			carSprite.Clean();
			carSprite = null;
		}
		if(nameLabel != null){
			nameLabel.text = "";
			nameLabel = null;
		}
		if(healthLabel != null){
			healthLabel.text = "";
			healthLabel = null;
		}
	}
}
