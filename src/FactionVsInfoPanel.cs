/*
 * Shows the faction-war status panel: up to three league names with their resource counts, a start
 * countdown drawn as two digit sprites, and line effects while players collect. A repeating check,
 * first run two seconds after Start and then every second, relabels occupied crystals tracked in
 * dic, renames listed beast monsters once each via dic2, ticks the countdown and destroys the
 * panel when the player leaves the faction-war map. setData may arrive before Start; the data is
 * kept and applied again once the labels exist.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class FactionVsInfoPanel : MonoBehaviour
{
	/// <summary>
	/// Set in the constructor and cleared in OnDestroy, so other code can reach the live panel.
	/// </summary>
	public static FactionVsInfoPanel instance;
	private UILabel lblName1;
	private UILabel lblName2;
	private UILabel lblName3;
	private UISprite tensDigit;
	private UISprite unitsDigit;
	private Proto80400325 data;
	/// <summary>
	/// -1 means not yet set; only the first setData copies left_time, so later updates do not
	/// restart the countdown.
	/// </summary>
	private int countDown=-1;
	private GameObject effectContainer;

	/// <summary>
	/// Maps a league id to the id of the thing that league occupies; changeBody fills it and check
	/// reads it.
	/// </summary>
	private Dictionary<long,long> dic=new Dictionary<long, long>();
	/// <summary>
	/// Records monster role ids already renamed, so each is handled once and tracking stops at
	/// three.
	/// </summary>
	private Dictionary<long,short> dic2=new Dictionary<long, short>();
	public FactionVsInfoPanel ()
	{
		instance = this;
	}

	void Start()
	{
		UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("factionVS", "bg3"), 0, 0).setSize (360, 132);
		lblName1 = UICreate.createNormalLabel (gameObject, "", -145, 16, 300, 30,20);
		lblName2 = UICreate.createNormalLabel (gameObject, "", -145, -10, 300, 30,20);
		lblName3 = UICreate.createNormalLabel (gameObject, "", -145, -35, 300, 30,20);
		// Applies data that came through setData before the labels were created.
		if(data!=null)setData (data);
		InvokeRepeating ("check", 2, 1);
	}

	public void setData(Proto80400325 data)
	{
		this.data = data;
		if(countDown==-1)countDown=data.left_time;
		// Before Start the labels are null, so only the data and the countdown are stored.
		if(lblName1==null)return;
		setLabel (lblName1, 0);
		setLabel (lblName2, 1);
		setLabel (lblName3, 2);
		// The digit sprites are created once, only while the countdown is still running; check
		// updates them and later destroys them.
		if (countDown>0 &&tensDigit == null) {
			tensDigit = UICreate.createUIAtlasSimpleBg (DataUtils.getMainUIGo, 
				UrlManager.ModuleAtlasPath ("peakVS2", "" + countDown / 10),-21,-3);
			unitsDigit = UICreate.createUIAtlasSimpleBg (DataUtils.getMainUIGo, 
				UrlManager.ModuleAtlasPath ("peakVS2", "" + countDown % 10),21,-3);
			AssemblyCSharp.FuBenUtil.getInstance ().changeMpt (70301, 1);

			GlobalVar.thingContainer.genrateEffect ();
		}
	}

	void setLabel (UILabel lbl, int index)
	{
		// With fewer than three leagues, the unused labels are left blank.
		if (data.league_list.Count > index) {
			// The player's own league, matched by id or by faction name, is shown in green and
			// every other league in red, using NGUI colour markup.
			if(data.league_list [index].id==FactionVSData.factionId ||
				data.league_list [index].name==PlayerData.getInstance().data.factionVo.name)
				lbl.text = string.Format ("[{0}]{1}:{2}[-]", "00ff00", data.league_list [index].name, data.league_list [index].resource);
			else
				lbl.text = string.Format ("[{0}]{1}:{2}[-]", "ff0000", data.league_list [index].name, data.league_list [index].resource);
			if (data.league_list [index].occupy == 1)
				lbl.text += "[faf71c](资源占领者)[-]";
			// The label's object name holds the league id, so getCid can map an id back to a label
			// slot.
			lbl.name = data.league_list [index].id.ToString ();
		} 
		else {
			lbl.text = "";
		}
	}

	public void changeBody(Proto80400323 msg)
	{
		dic [msg.league] = msg.id;
	}
	
	private string getCid (long id)
	{
		// Compares the id with the names set by setLabel and returns a different fixed cid for the
		// first, second and third slot, or a fallback when none matches.
		if(id.ToString ()==lblName1.name)return "505000032";
		else if(id.ToString ()==lblName2.name)return "505000033";
		else if(id.ToString ()==lblName3.name)return "505000034";
		else return"5050000321";
	}

	///采集;
	public void occupy(Proto80400322 msg)
	{
		// State 0 ends a collection, so only the role's existing line effect is removed.
		if (msg.state == 0) {
			interrupt (msg.role);
			return;
		}
		ThingPlayer target= ThingUtil.getThingById (msg.id);
		ThingPlayer usr=ThingUtil.getThingById (msg.role);
		if (effectContainer == null)
			effectContainer = UICreate.createGameObject (DataUtils.getThingGo, 0, 0, 0);
		// Both the target and the collecting role need loaded avatars, since both positions are
		// read from their transforms.
		if (target == null || target.avatar == null || usr == null || usr.avatar == null)
			return;
		Vector2 pos = new Vector2 (target.avatar.transform.localPosition.x, target.avatar.transform.localPosition.z);
		Vector2 posUsr = new Vector2 (usr.avatar.transform.localPosition.x, usr.avatar.transform.localPosition.z);
		float dis = Vector2.Distance (pos, posUsr);
		// Gets the yaw from the user to the target: the atan of the slope converted to degrees,
		// then mirrored when the target lies to the left. For example, a target straight along +x
		// has slope 0 and gives an angle of 90.
		float angle = 57.29578f * Mathf.Atan (((pos.y - posUsr.y) / (pos.x - posUsr.x)));
		if (pos.x - posUsr.x < 0)
			angle = -(90 + angle);
		else
			angle = 90 - angle;
		
		// Clears any earlier line for this role, so one role never shows two effects.
		interrupt (msg.role);
		GameObject obj = UICreate.createGameObject (effectContainer, 0, 0, 0);
		obj.name = msg.role.ToString ();
		UIEffect effect = UICreate.createEffect (obj, UrlManager.ModelPath ("lianXian", "effects"), posUsr.x, -145, posUsr.y);
		// The effect's z scale grows with distance; for example, a distance of 190 gives a scale
		// of 2.
		effect.transform.localScale = new Vector3 (1, 1, dis / 95);
		effect.transform.localEulerAngles = new Vector3 (0, angle, 0);
		// The effect is removed after five seconds even if no interrupt arrives.
		GameObject.Destroy (effect.gameObject, 5);
		
		// For the local player, the stored position is synced to the avatar and collect progress
		// is shown. The collect_bg2 object is also moved under the main UI at a fixed spot.
		if (usr == GlobalVar.player) {
			usr.data.px = (int)posUsr.x;
			usr.data.py = (int)posUsr.y;
			SkillPrepare.getInstance ().show (GlobalVar.player, 6);
			Transform tans = DataUtils.getThingGo.transform.Find ("collect_bg2");
			tans.parent = DataUtils.getMainUIGo.transform;
			tans.localEulerAngles = Vector3.zero;
			tans.localScale = Vector3.one;
			tans.localPosition = new Vector3 (-80, 150);
		}
	}

	void interrupt(long id)
	{
		if (effectContainer != null && effectContainer.transform.Find (id.ToString ()) != null)
			GameObject.Destroy (effectContainer.transform.Find (id.ToString ()).gameObject);
		// Stops skill preparation only when the collection that ends is the local player's.
		if (id == PlayerData.getInstance ().data.roleId)
			SkillPrepare.getInstance ().stop (false);
	}

	void check()
	{
		///不在阵营战地图;
		if (!FuBenUtil.isFactionVS ()) {
			// Unity delays Destroy until after the current frame, so the rest of check still runs
			// on this tick.
			GameObject.Destroy (gameObject);
			GameObject.Destroy (effectContainer);
		}
		ThingPlayer target;

		for (int i=0; i< data.league_list.Count; i++) {
			// Skips leagues that do not occupy, or whose occupied thing id has not arrived through
			// changeBody.
			if(data.league_list [i].occupy!=1||!dic.ContainsKey(data.league_list[i].id))continue;
			target= ThingUtil.getThingById (dic[data.league_list[i].id]);
			// When the thing's cid differs from its slot's cid, it takes the new cid and a name
			// showing the occupying league. A thing with a loaded view is removed and added again
			// so the change shows.
			if(target!=null&&target.data.cid!= getCid(data.league_list[i].id))
			{
				target.data.cid=getCid(data.league_list[i].id);
				target.data.srcCid=target.data.cid;
				target.data.nickname=string.Format("能源水晶[{0}盟会占领]",data.league_list[i].name);
				if(target.self!=null){
					ThingUtil.removeThing(target.data.roleId);
					ThingUtil.addAnimal(target.data as AnData);
				}
			}
			
		}

		// Each tick takes the next monster id. A monster with one of the three listed cids that
		// has not been seen yet is recorded, and is named after the league whose id matches its
		// flag; other leagues are shown in red with their prev value.
		if (dic2.Keys.Count < 3) {
			target = ThingUtil.getThingById (TabThing.getInstance ().nextThingId (AnKind.MONSTER));
			if(target!=null&&!dic2.ContainsKey(target.data.roleId)
			   &&(target.data.cid=="506000031"||target.data.cid=="506000032"||target.data.cid=="506000033"))
			{
				dic2[target.data.roleId]=1;
				for (int i=0; i< data.league_list.Count; i++) {
					if(target.data.flag ==data.league_list [i].id)
					{
						if(target.data.flag ==FactionVSData.factionId)
							target.data.nickname=string.Format("神兽({0})",data.league_list [i].name);
						else
							target.data.nickname=string.Format("[ff0000]神兽({0}_{1})",data.league_list [i].prev,data.league_list [i].name);
						target.updateDisplayName(target.data.nickname);
					}
				}
			}
		}
		// Example: countDown 37 shows sprites 3 and 7, then becomes 36; once it reaches 0, the
		// next branch removes the digits.
		if (countDown > 0) {
			tensDigit.gameObject.SetActive (countDown != 0);
			unitsDigit.gameObject.SetActive (countDown != 0);
			tensDigit.spriteName = "" + countDown / 10;
			unitsDigit.spriteName = "" + countDown % 10;
			tensDigit.MakePixelPerfect ();
			unitsDigit.MakePixelPerfect ();
			countDown--;
		} else if (tensDigit != null) {
			GameObject.Destroy (tensDigit.gameObject);
			GameObject.Destroy (unitsDigit.gameObject);
			AssemblyCSharp.FuBenUtil.getInstance ().changeMpt (70301, -1);
			AssemblyCSharp.ThingUtil.removeThing (100);
			AssemblyCSharp.ThingUtil.removeThing (101);
			AssemblyCSharp.ThingUtil.removeThing (102);
		}
		// While hp is 0 and no death window is open, one is shown on this tick.
		if (PlayerData.getInstance().data.hp==0 &&
			PlayerDeadWindow3.instance == null)
			PlayerDeadWindow3.getInstance ().showWindow (10, 2);
	}

	
	/// <summary>
	/// The digit sprites sit under the main UI rather than this panel, so they are destroyed here;
	/// both atlases are then unloaded.
	/// </summary>
	void OnDestroy()
	{
		instance = null;
		if (tensDigit != null) {
			GameObject.Destroy (tensDigit.gameObject);
			GameObject.Destroy (unitsDigit.gameObject);
		}
		LoadManager.getInstance().RemoveResourceNow (UrlManager.ModelPath ("peakVS2", "uiatlas"));
		LoadManager.getInstance().RemoveResourceNow (UrlManager.ModelPath ("factionVS", "uiatlas"));
	}
}
