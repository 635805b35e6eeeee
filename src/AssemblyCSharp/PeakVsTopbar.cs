/*
 * Shows a top bar for a team-versus-team scene: a two-digit countdown and six member cells, three
 * green for the left team and three red for the right. Data can arrive through setData before or
 * after Start. Whichever runs second fills the cells, because setData returns early while cell1 is
 * still null and Start replays stored data. A once-a-second check loop counts the tick down and
 * drives the camera. When the player's scene id is neither of the two accepted values, the loop
 * tears the bar down and restores the main panel layout.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

namespace AssemblyCSharp
{
public class PeakVsTopbar : MonoBehaviour
{
	
	/// <summary>
	/// Set in the constructor and cleared in check when the bar destroys itself.
	/// </summary>
	public static PeakVsTopbar instance;
	
	private UISprite tensDigit,onesDigit;
	private MemberCell cell1,cell2,cell3,cell4,cell5,cell6;
	/// <summary>
	/// The last message passed to setData; check decrements its left_tick in place each second, so
	/// the countdown lives in this object.
	/// </summary>
	private Proto80101502 data;
	
	/// <summary>
	/// Local position of the NPC panel content as it was in Start, so check can put the panel back
	/// when the bar closes.
	/// </summary>
	private Vector3 npcHeadPos;
	private int sceneId;
	public PeakVsTopbar()
	{
		instance = this;
	}
	
	
	void Start ()
	{
		UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS2","head","uiatlas"), 0f, -3);
		// tensDigit holds the tens digit and onesDigit the ones digit of left_tick; the sprite names are the
		// digit characters.
		tensDigit = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS2","5","uiatlas"), -21, -3);
		onesDigit = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS2","7","uiatlas"), 21, -3);
		
		// The cells sit at mirrored x offsets: the left team at negative x, the right team at
		// positive x.
		cell1 = UICreate.create<MemberCell>(gameObject, -480, 0);
		cell2 = UICreate.create<MemberCell>(gameObject, -311, 0);
		cell3 = UICreate.create<MemberCell>(gameObject, -141, 0);
		cell4 = UICreate.create<MemberCell>(gameObject, 141, 0);
		cell5 = UICreate.create<MemberCell>(gameObject, 311 , 0);
		cell6 = UICreate.create<MemberCell>(gameObject, 480, 0);
		// MemberCell reads this color for its name label and in onSelect, where only red cells can
		// be clicked as attack targets.
		cell1.color = cell2.color = cell3.color = Color.green;
		cell4.color = cell5.color = cell6.color = Color.red;
		
		if(data != null)
			PeakVSData.teamId = data.left_team_id;
		// Calls check every second, starting one second from now.
		InvokeRepeating("check",1,1);
		npcHeadPos = GlobalVar.mainPanel.npcPanel.content.transform.localPosition;
		GlobalVar.mainPanel.playerPanel.content.SetActive(false);
		// Moves the NPC panel 1000 units left while the bar is shown; check moves it back using
		// npcHeadPos.
		GlobalVar.mainPanel.npcPanel.setLocation((int)npcHeadPos.x - 1000, 0);
		if(data != null)
			setData(data);
	}
	
	/// <summary>
	/// Stores the data and sets the shared team id even before Start has built the cells. After
	/// Start it fills cells from the left and right lists and hides any cell without a teamer. Cell
	/// 1 is filled unconditionally, so left_teamers must hold at least one entry. A hidden cell is
	/// shown again by MemberCell.setData.
	/// </summary>
	public void setData(Proto80101502 data){
		this.data = data;
		PeakVSData.teamId = data.left_team_id;
		if(cell1 == null)
			return ;
		cell1.setData(data.left_teamers[0]);
		if(data.left_teamers.Count > 1 )
			cell2.setData(data.left_teamers[1]);
		else
			cell2.gameObject.SetActive(false);
		if(data.left_teamers.Count > 2 )
			cell3.setData(data.left_teamers[2]);
		else
			cell3.gameObject.SetActive(false);
		if(data.right_teamers.Count >0)
			cell4.setData(data.right_teamers[0]);
		else
			cell4.gameObject.SetActive(false);
		if(data.right_teamers.Count > 1)
			cell5.setData(data.right_teamers[1]);
		else
			cell5.gameObject.SetActive(false);
		if(data.right_teamers.Count > 2)
			cell6.setData(data.right_teamers[2]);
		else
			cell6.gameObject.SetActive(false);
		
	}
	
	/// <summary>
	/// Runs once a second. Outside the two accepted scenes it destroys the bar and restores the
	/// player panel, the NPC panel position, the camera target and the atlas resource. Otherwise it
	/// updates the digits from left_tick: a tick of 15 selects sprites "1" and "5". A negative tick
	/// skips the countdown entirely.
	/// </summary>
	void check(){	
		sceneId = PlayerData.getInstance().data.sceneId;
		if(sceneId != 70102 && sceneId != 70202){
			 instance = null;
		  	Destroy(gameObject);
			BatterPanel.Instance.Reset(true);
			GlobalVar.mainPanel.playerPanel.content.SetActive(true);
			GlobalVar.mainPanel.npcPanel.setLocation((int)npcHeadPos.x, (int)npcHeadPos.y);
			CameraControl.Instance.SetFollowTarget(GlobalVar.player.avatar.transform);
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("peakVS2","uiatlas"));
		}else{
			if(data != null && data.left_tick > -1){
				// At tick 0 both digits are hidden, and the decrement below takes the tick to -1,
				// so they stay hidden from then on.
				tensDigit.gameObject.SetActive(data.left_tick != 0);
				onesDigit.gameObject.SetActive(data.left_tick != 0);
				tensDigit.spriteName = (data.left_tick / 10) + "";
				onesDigit.spriteName = (data.left_tick % 10) + "";
				// Fires once per countdown, because the tick is decremented right after and never
				// reads 1 again.
				if(data.left_tick  ==  1 && data.fight_state == 1){
					AudioManager.play("readygo",false);
					SpanLadderReadyGo.getInstance().showWindow();
				}
				 data.left_tick--;
				
			}
			// While the local player is dead, the camera follows a left-team member instead.
			if(GlobalVar.player.isDead)
				updateCamera();
			else
				CameraControl.Instance.SetFollowTarget(GlobalVar.player.avatar.transform);
		}
	}
	
	void setMove(){
		GlobalVar.isDramaing = false;
		
	}
	
	/// <summary>
	/// Scans left teamers in order and stops at the first one found in the scene and alive. If none
	/// qualifies, obj holds the result of the last lookup. The camera then follows that avatar, and
	/// its current point is copied to the local player before updateSceneXY.
	/// </summary>
	private void updateCamera(){
		UserPlayer obj  = null;
		for(int i = 0 ; i < data.left_teamers.Count ; i ++){
			obj = ThingUtil.getThingById(data.left_teamers[i].role_id) as UserPlayer;
			if(obj != null && !obj.isDead){
				break;
			}
		}
		if(obj != null && obj.avatar != null){
			CameraControl.Instance.SetFollowTarget(obj.avatar.transform);
			GlobalVar.player._currentPoint = obj.currentPoint;
			GlobalVar.player.updateSceneXY();
		}
	}
	
}

/// <summary>
/// One teamer slot. The UI is built lazily on the first setData from the message's starting values.
/// After that, a repeating update reads live HP and MP from the scene object with the same role id.
/// Later setData calls only replace the stored data, which onSelect and update read.
/// </summary>
class MemberCell:MonoBehaviour{
	private UILabel lblName,lblHp,lblMp;
	private UISprite head;
	private UIAtlasSimpleBg hpBar,mpBar;
	bool isCreate = false;
	private ProtoTravelTeamer data;
	
	public Color color;
	
	private int sceneId;
	
	public void setData(ProtoTravelTeamer data){		
		gameObject.SetActive(true);	
		this.data = data;
		if(!isCreate)
			initUI();
	}
	
	private void initUI(){
		isCreate = true;
		UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("peakVS2","head_info","uiatlas"),0,0);
		head = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS2","career_" + data.role_career,"uiatlas"),-42, 0);
		head.depth = 5;
		hpBar = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("peakVS2","hp","uiatlas"),25,5,70,12);
		hpBar.pivot = UIWidget.Pivot.Left;
		hpBar.depth = 1;
		// Scales the bar horizontally by left/total, capped at 1; the left pivot makes it shrink
		// toward its left edge. For example, 300 of 1200 gives 0.25.
		hpBar.SetLocScale(Mathf.Min(data.left_blood/(float)data.total_blood,1),1,1);
		mpBar = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("peakVS2","mp","uiatlas"),25,-9,68,12);
		mpBar.depth = 1;
		mpBar.pivot = UIWidget.Pivot.Left;
		mpBar.SetLocScale(data.left_magic/(float)data.total_magic,1,1);
		lblName = UICreate.createNormalLabel(gameObject, data.role_name,-6,30,150,20,18);
		
		lblName.color = color;
		// Integer math truncates the percent: 299*100/1200 shows 24%.
		lblHp = UICreate.createNormalLabel(gameObject, (data.left_blood*100/data.total_blood) + "%",6,11,100,20,17);
		lblHp.depth = 2;
		lblMp = UICreate.createNormalLabel(gameObject, (data.left_magic*100/data.total_magic) + "%",6,-2,100,20,17);
		lblMp.depth = 2;
		
		// The collider lets the head sprite receive clicks for onSelect.
		head.gameObject.AddComponent<BoxCollider>().size = new Vector3(75,75,1);
		UIEventListener.Get(head.gameObject).onClick = onSelect;
		// Started only once the bars and labels exist, because update writes to them.
		InvokeRepeating("update",1,1);
	}
	
	/// <summary>
	/// Clicking the local player's own head does nothing. For a red cell whose player is in the
	/// scene, the click sets the fight target and moves the local player toward it to attack.
	/// </summary>
	void onSelect(GameObject g){
		UserPlayer user = ThingUtil.getThingById(data.role_id) as UserPlayer;
		if(user == GlobalVar.player)
			return;
		if(user != null && color == Color.red){
			FightConfig.selectedId = data.role_id;
			GlobalVar.player.moveToObject(user, RolePlayer.FIGHT);	
		}
		
		sceneId = PlayerData.getInstance().data.sceneId;
		if(sceneId == 70201 && sceneId ==70101){
			MenuListVO menuVO = new MenuListVO();
			menuVO.roleID = data.role_id;
			menuVO.type = 1;
			menuVO.roleLevel = 3;	
			MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_PEAK_VS_DEFAULT,menuVO);
			MenuPopUpList.getInstance().gameObject.transform.localPosition = this.transform.localPosition + new Vector3(20,102,0);
		}
	}
	
	/// <summary>
	/// Returns early when the role is not in the scene, leaving the last values shown. Mathf.Min
	/// over a one-element array returns that element, so the HP scale here is not capped as it is
	/// in initUI.
	/// </summary>
	void update(){
		UserPlayer player = ThingUtil.getThingById(data.role_id) as UserPlayer;
		if(player == null)
			return ;
		hpBar.SetLocScale(Mathf.Min(new float[]{(player.usData.hp/(float)player.usData.maxHp)}),1,1);
		mpBar.SetLocScale(player.usData.mp/(float)player.usData.maxMp,1,1);
		
		lblHp.text = (player.usData.hp *100/player.usData.maxHp) + "%";
		lblMp.text =  (player.usData.mp *100/player.usData.maxMp) + "%";
	}
	
}
}
