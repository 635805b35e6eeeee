/*
 * Popup shown when a mission is completed. It lists the action, the mission name, progress and
 * reward icons, and closes itself after a countdown. SetRewardsInfo stores the text fields and
 * creates the reward icons at once. Start reads those fields to build the labels, so
 * SetRewardsInfo has to run before Start. Update counts down the close button's label each frame
 * and closes the popup at zero, or when FuBenUtil.isXianzhong() no longer returns true.
 */
using UnityEngine;

public class MissionRewardsPanel : MonoBehaviour {
	private Button _button = null;
	private string _missionName = "";
	private string _completeNum = "";
	private string _behavior = "";
	/// <summary>
	/// Seconds before the popup closes itself.
	/// </summary>
	private float _duration = 11f;
	void Start () 
	{
		gameObject.AddComponent<UIPanel>().depth = 5;
		
		// Re-parented to the main UI root and centered there.
		transform.parent = DataUtils.getMainUIGo.transform;
		transform.localPosition = Vector3.zero;
		UISprite bg = UICreate.createUISprite(gameObject,"defaultBaseboard0",0,0);
		bg.SetDimensions(408,285,1);
		bg.depth = 1;
		bg.type = UISprite.Type.Sliced;
		// The collider matches the background's 408x285 size, so touches over the panel land on
		// it.
		BoxCollider bg_box = bg.gameObject.AddComponent<BoxCollider>();
		bg_box.size = new Vector3(408,285,1);
		
		UISprite bg1 = UICreate.createUISprite(gameObject,"defaultBaseboard3",0,0);      //背景
		bg1.SetDimensions(307,157,1);
		bg1.depth = 2;
		
		int rowY = 115;
		UILabel lblBehavior = UICreate.createLabel(gameObject,_behavior,-150,rowY,100,30);
		lblBehavior.effectStyle = UILabel.Effect.Outline;
		lblBehavior.effectDistance = new Vector2(0.6f,0.6f);
		lblBehavior.color = new Color(0/255f,255/255f,0/255f);
		lblBehavior.depth = 2;
		
		UILabel lblMissionName = UICreate.createLabel(gameObject,"[u]"+_missionName+"[/u]",-105,rowY,100,30);
		lblMissionName.effectStyle = UILabel.Effect.Outline;
		lblMissionName.effectDistance = new Vector2(0.6f,0.6f);
		lblMissionName.depth = 2;
		
		int nameLength = _missionName.Length;
		// Label x positions estimate text width at 18 units per mission name character. For a
		// 4-character name, progress starts at -100+72 = -28.
		UILabel lblCompleteNum = UICreate.createLabel(gameObject,_completeNum,-100+(nameLength*18),rowY,100,30);
		lblCompleteNum.effectStyle = UILabel.Effect.Outline;
		lblCompleteNum.effectDistance = new Vector2(0.6f,0.6f);
		lblCompleteNum.color = new Color(0/255f,255/255f,0/255f);
		lblCompleteNum.depth = 2;
		
		
		int countLength = _completeNum.Length;
		// Progress is estimated at 9 units per character. With "(3/5)" (5 characters) the suffix
		// label sits at -28+45 = 17.
		UILabel label = UICreate.createLabel(gameObject,LanUtil.getValue(107514),-100+(nameLength*18)+(countLength*9),rowY,100,30);
		label.color = new Color(0/255f,255/255f,0/255f);
		label.effectStyle = UILabel.Effect.Outline;
		label.effectDistance = new Vector2(0.6f,0.6f);
		label.depth = 2;
		
		// The initial label shows 10. Update rewrites it every frame with the remaining whole
		// seconds.
		_button = UICreate.createButton(gameObject,string.Format(LanUtil.getValue(107515),10),0,-110,125,60,24);
		_button.effectStyle(UILabel.Effect.Outline,new Color(96/255f,36/255f,0f/255f));
		_button.onClick = OnButtonClick;
		_button.setDepth(2);
	}
	
	void Update() {
		_duration -= Time.deltaTime;
		// Truncation shows 10 while _duration is between 10 and 11, and 0 during the last fraction
		// of a second.
		int secondsLeft = (int)_duration;
		_button.setText(string.Format(LanUtil.getValue(107515),secondsLeft));
		if (_duration <= 0) {
			OnButtonClick(null);
		}
		if (!AssemblyCSharp.FuBenUtil.isXianzhong()) OnButtonClick(null);
	}
	
	private void OnButtonClick(GameObject go)
	{
		transform.parent = null;
		Destroy(gameObject);
	}
	
	public void SetRewardsInfo(string doWhat,string missionName, int needNum, int finishNum,Proto.Proto80400371 msg)
	{
		_behavior = doWhat;
		_missionName = missionName;
		// Progress is formatted as "(finished/needed)", for example "(3/5)".
		_completeNum = "(" + finishNum.ToString() + "/" + needNum.ToString() + ")";
		// The text fields are set even without a message. Only the reward icons are skipped.
		if(msg == null) return;
		int _indexX = 0;
		int _indexY = 0;
		foreach(Proto.ProtoItem _p in msg.item_set){
			ToolVO toolVO = MoreUtil.PackVo(_p.id.ToString());
			ToolImage toolImage = UICreate.create<ToolImage>(gameObject,0f,0f,0f);
			toolImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
			toolImage.cellType = (int)ToolCustomizeCell.cCellType.TYPE_ITEM;
			// If the item id does not resolve to a tool, the icon and its background are built
			// from the tool icon atlas entries, and the amount is shown directly.
			if(toolVO != null)
			{
				toolVO.counts = _p.amount;
				toolVO.bind = _p.bind;
				toolImage.Value = toolVO;
			}else{//智慧币特殊处理
				toolImage.Url = UrlManager.ModuleAtlasPath("toolIcon","6","uiatlas");
				toolImage.counts = _p.amount;
				toolImage.showItemCount = true;
				GameObject bgImage = new GameObject();
				UIAtlasSimpleBg bg = bgImage.AddComponent<UIAtlasSimpleBg>();
				bgImage.name = "bgImage";
				bgImage.layer = toolImage.gameObject.layer;
				bgImage.transform.localScale = Vector3.one;
				bgImage.transform.localPosition = Vector3.zero;
				bg.transform.parent = toolImage.gameObject.transform;
				bg.setSize(PackUtil.packBgSize,PackUtil.packBgSize);
				bg.Url = UrlManager.ModuleAtlasPath("toolIcon","toolBG_3","uiatlas");
				bg.transform.localScale = Vector3.one;
				bg.transform.localPosition = Vector3.zero;
				bg.depth = 2;
				bg.gameObject.SetActive(true);
			}	
			toolImage.setPackImageDepth(2);
			// The grid is 4 columns wide with 73 units between cells. The sixth reward (index 5)
			// is at row 1, column 1: x = -37, y = -36.
			toolImage.setLocation(-110 + _indexX*73,37 + _indexY*-73,0);
			toolImage.setDepth(2);
			_indexX += 1;
			if(_indexX == 4)
			{
				_indexX = 0;
				_indexY += 1;
			}
		}	
	}
}
