/*
 * A sub-category button shown under an expanded main category. SetData must run before Start,
 * because Start builds the label from the name that SetData fetched, along with the background and
 * a 180 by 50 click collider. A click unselects the previous button through AuctionPanel.subItem,
 * highlights this one, writes AuctionPanel's mainType and subType and sends ClickAuctionSubType.
 */
using UnityEngine;
using AssemblyCSharp;

public class AuctionSubItem : MonoBehaviour
{

	private UIAtlasSimpleBg rootBg;
	private UILabel nameLabel; 
	private string  name;
	private BoxCollider bc;
	private UIEventListener listener;
	private int mainType;

	void Start () 
	{

		rootBg = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("auction","subType","uiatlas"),0,0,180,50);
		rootBg.setDepth(0);
		this.nameLabel = UICreate.createLabel(gameObject, name, 0, 0, 100, 30, 20);
		this.nameLabel.fontSize = 22;
		this.nameLabel.pivot = UIWidget.Pivot.Center;
		this.nameLabel.name = "nameLabel";
		this.nameLabel.transform.localPosition = Vector3.zero;
		this.nameLabel.depth = 1;
		gameObject.AddComponent<UIDragPanelContents>();

		bc = gameObject.AddComponent<BoxCollider>();
		bc.center = Vector3.zero;
		bc.size = new Vector3(180, 50);
		
		listener = gameObject.AddComponent<UIEventListener>();
		listener.onClick = OnAllClick;
	}

	private void OnAllClick (GameObject go)
	{
		if (AuctionPanel.subItem != null)
		{
			AuctionPanel.subItem.Select(false);
		}
		Select(true);
		AuctionPanel.subItem = this;
		AuctionPanel.mainType = mainType;
		// subType comes from the object name, which AuctionTypeCell sets to the child key.
		// Characters 1 and 2 are parsed, so a name whose second and third characters are 05 gives
		// 5.
		AuctionPanel.subType = int.Parse(gameObject.name.Substring(1,2));
		AppFacade.getInstance().SendNotification("ClickAuctionSubType");
	}

	public void SetData(int type, object obj)
	{
		mainType = type;
		// The label text is looked up from the child key followed by .name in
		// AuctionWindow.objData.
		name = JsonUtil.getString(AuctionWindow.objData, obj.ToString() + ".name");
	}

	/// <summary>
	/// Destroys the background, the label and finally the button's own object.
	/// </summary>
	public void Clean()
	{
		if(rootBg != null)
		{
			rootBg.Clean();
			Destroy(rootBg.gameObject);
		}
		if(nameLabel !=null)
		{
			Destroy(nameLabel.gameObject);
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// Selection only swaps the background atlas between the highlighted and plain images.
	/// </summary>
	private void Select(bool s)
	{
		if (s)
		{
			rootBg.Url = UrlManager.ModuleAtlasPath("auction","cellSelect","uiatlas");
			
		}
		else
		{
			rootBg.Url = UrlManager.ModuleAtlasPath("auction","subType","uiatlas");
		}
	}

}
