/*
 * A cell in the pet picker list that shows one pet's head icon, name and force, and asks for
 * confirmation when its button is pressed. On confirm it sends the pet's id with the evolution
 * phase from petsEvolutionWindow, then closes choosePetWindow.
 */
using AssemblyCSharp;
using UnityEngine;
public class choosePetItem : DragListCell
{
	private UIAtlasSimpleBg headImage;
	private UIAtlasSimpleBg imageBG;
	private ToolImage itemImage;
	private UILabel petNameLabel;
	private UILabel demageLabel;
	private Button btnDetermine;
	private long petsId;
	
	
	protected override void createChildren ()
	{
		base.createChildren ();
		// The headImage check stops the widgets from being built twice when the cell is reused.
		if (headImage == null) {
			headImage = UICreate.createUIAtlasSimpleBg (this.gameObject, "", 10, 5, 70, 70);
			headImage.setLocation(10,5,-1);
			headImage.setDepth (3);
			
			imageBG = UICreate.createUIAtlasSimpleBg (this.gameObject, UrlManager.ModuleAtlasPath("pet","petHeadGrid","uiatlas"), 10, 5, 76, 76);
			imageBG.name = "petHeadGrid";
			imageBG.transform.localScale = new Vector3(1,1,1);
			imageBG.transform.localPosition = new Vector3(10,5,0);
			imageBG.setDepth(2);
			
			
			petNameLabel = UICreate.createLabel (this.gameObject, "", -35, -53, 100, 30, 20);
			petNameLabel.name = "petNameLabel";
			petNameLabel.depth = 4;
			
			demageLabel = UICreate.createLabel (this.gameObject, "", -35, -83, 100, 30, 20);
			demageLabel.text = LanUtil.getValue("105452");
			demageLabel.name = "demageLabel";
			demageLabel.depth = 4;
			
			btnDetermine = UICreate.createButton (this.gameObject,LanUtil.getValue("112548") , 10, -135, 125, 60, 24);
			btnDetermine.name = "btnDetermine";
			btnDetermine.setDepth (3);
			btnDetermine.setSize (80, 52);
			btnDetermine.onClick = Click;
		}
	}
	
	override protected void setData(object data)
	{
		Proto.ProtoBaseBeastInfo vo   = data as Proto.ProtoBaseBeastInfo;
		// The icon is looked up in the pet config under the key "<beast_sort>.headPortrait".
		string icon = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), vo.beast_sort.ToString() + ".headPortrait");
		// Kept for firme, which runs later from the alert.
		petsId = vo.beast_id;
		headImage.Url = UrlManager.ModuleAtlasPath ("petIcon", icon, "uiatlas");
		headImage.setSize(64,64);
		demageLabel.text = LanUtil.getValue("105452") + vo.beast_force;
		petNameLabel.text = vo.beast_name;
	}
	private void Click(GameObject go){
		MyAlert.cancelEnable = true;
		// firme runs on confirm; close does nothing.
		MyAlert.getInstance().showWindow(LanUtil.getValue("112549"), firme, "", close, 0, false, 24, 400, 250, null);
		
	}
	private void firme(){
		Proto.Proto11400529 vo = new Proto.Proto11400529();
		// The phase sent is one above showPhase.
		vo.type = petsEvolutionWindow.instance.showPhase + 1;
		vo.beast_id = petsId;
		AppFacade.getInstance().SendNotification("sChoosePetsBtn", vo);
		choosePetWindow.Instance.destroy();
	}
	private void close(){
		
	}
	
	public override void clean ()
	{
		// headImage is cleaned but kept for reuse, while imageBG is released and set to null.
		if (headImage != null) {
			headImage.Clean ();			
		}
		
		if (imageBG != null) {
			imageBG.Clean ();
			imageBG = null;
		}
		
		base.clean ();
	}

}
