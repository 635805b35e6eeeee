/*
 * Pools reusable visual effects and buffs by effect id, and decides which effects to start for an
 * attack. Each create method takes the oldest idle object stored under its id or builds a new one.
 * The matching return method appends the object back under its own id, so an object becomes
 * reusable only once something returns it. Base buffs and player buffs are also kept in active
 * lists while shown, and the hide methods dispose them and remove them from those lists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp
{
class EffectManager
{
	static EffectManager _instance = null;
	/// <summary>
	/// Each pool maps an effect id to the idle objects stored under it. A key appears only after
	/// the first return for that id, because create never stores the empty list it starts with.
	/// </summary>
	Dictionary<string, List<HitEffect>> hitEffectPool;
	Dictionary<string, List<SkillEffect>> skillEffectPool;
	Dictionary<string, List<ArrowEffect>> arrowEffectPool;
	
	Dictionary<string, List<ActionEffect>> actionEffectPool;
	
	Dictionary<string, List<CombineActionEffect>> combineActionEffectPool;
	
	Dictionary<string, List<BaseBuff>> baseBuffPool;

	Dictionary<string, List<SkillBuff>> skillBuffPool;

	/// <summary>
	/// Base buffs currently shown: createBaseBuff adds to this list, hideBaseBuff removes from it,
	/// and the BufArr property hands out this same list.
	/// </summary>
	List<BaseBuff> bufArr;
	
	
	Dictionary<string, List<PlayerBuff>> playerBuffPool;
	
	/// <summary>
	/// Player buffs currently shown; createPlayerBuff fills this list, and hidePlayerBuff and
	/// hideDeadBuff remove entries one at a time.
	/// </summary>
	public List<PlayerBuff> playerBuffArr;
	
	
	
	public Dictionary<string, GameObject> effectAvatarPool;
	
	Dictionary<string, List<DeadEffect>> deadEffectPool;
	
	public EffectManager()
	{
		hitEffectPool = new Dictionary<string, List<HitEffect>>();
		skillEffectPool = new Dictionary<string, List<SkillEffect>>();
		arrowEffectPool = new Dictionary<string, List<ArrowEffect>>();
		actionEffectPool = new Dictionary<string, List<ActionEffect>>();
		combineActionEffectPool = new Dictionary<string, List<CombineActionEffect>>();
		
		baseBuffPool = new Dictionary<string, List<BaseBuff>>();

		skillBuffPool = new Dictionary<string, List<SkillBuff>>();

		bufArr = new List<BaseBuff>();
		
		playerBuffPool = new Dictionary<string, List<PlayerBuff>>();
		playerBuffArr = new List<PlayerBuff>();
		deadEffectPool = new Dictionary<string, List<DeadEffect>>();
		effectAvatarPool = new Dictionary<string, GameObject>();
	}

	public Dictionary<string, List<BaseBuff>> BaseBuffPool {
		get {
			return this.baseBuffPool;
		}
	}

	public List<BaseBuff> BufArr {
		get {
			return this.bufArr;
		}
	}
	
	public static EffectManager getInstance()
	{
		if (_instance == null) {
			_instance = new EffectManager();
		}
		return _instance;
	}
	
	
	

	
	/// <summary>
	/// t is a bit mask of SkillConst flags that selects which effect kinds may play; the default
	/// 127 sets the low seven bits.
	/// </summary>
	public void playAll(AttackVO vo, int t=127)
	{
	
		if (vo == null) return;
		if (vo.attackId==PlayerData.getInstance().data.roleId&&SettingData.getInstance().VoData.isShieldSelfEffect)
		   return;
		if (vo.attackId!=PlayerData.getInstance().data.roleId&&SettingData.getInstance().VoData.isShieldEffect)
		   return;
		// An injury effect with the HIT bit set plays alone, with its sound, and the method
		// returns before any skill or arrow effect.
		if (vo.injury_effect != null) {
			if ((t & SkillConst.HIT) > 0) {
				HitEffect e = createHitEffect(vo.injury_effect, 1);
				e.play(vo.attackPlayer, vo.effect_scale, vo.targetPlayer, 0);
				
				
				AudioUtil.injury(vo);
				
				return;
			}
		}
	
		if (vo.effect_id == 0)
			return;
		
		

		// A positive add count plays one combined effect and skips the TARGET and ARROW checks,
		// whatever t holds.
		if (vo.effect_id_add_count > 0)
		{
		
			
			string EId = vo.effect_id.ToString();
			CombineActionEffect e = createCombineActionEffect(EId, vo.effect_id_add, vo.effect_id_add_count, vo.effect_position, vo);
			e.play(vo.attackPlayer, vo.effect_scale, vo.targetPlayer, vo.add_time);
		}
		else
		{

		// TARGET and ARROW are tested separately, so a mask with both bits starts a skill effect
		// and an arrow effect from the same effect id.
		if ((t & SkillConst.TARGET) > 0) {
			string EId = vo.effect_id.ToString();
			SkillEffect e = createSkillEffect(EId, vo.effect_position, vo);
			e.play(vo.attackPlayer, vo.effect_scale, vo.targetPlayer, vo.add_time);	
		}
		
		

		
		if ((t & SkillConst.ARROW) > 0) {
			string EId = vo.effect_id.ToString();
			ArrowEffect e = createArrowEffect(EId, vo.move_speed, vo);
			e.play(vo.attackPlayer, vo.effect_scale, vo.targetPlayer, 0);	
		}
		
		}
	}
	
	/// <summary>
	/// Plays a base buff at world point (x, y) with no owner; createBaseBuff registers it in bufArr
	/// so hideBaseBuff can find it later.
	/// </summary>
	public void playBaseBuff(BaseBuffData baseBuffData)
	{
		string EId = baseBuffData.src_id.ToString();
		
		BaseBuff b = createBaseBuff(EId, baseBuffData.id);
		b.play(null, 1, new Vector2(baseBuffData.x, baseBuffData.y), 0);
		AudioUtil.playWorldBossSound(EId);
	}
	
	/// <summary>
	/// Disposes and removes only the first active buff whose id and effect id both match; if none
	/// matches, nothing changes. The break after RemoveAt keeps the loop from reading past the
	/// shortened list.
	/// </summary>
	public void hideBaseBuff(int id, string eId)
	{
		int count = bufArr.Count;
		for (int i=0; i<count; i++)
		{
			BaseBuff baseBuff = bufArr[i];
			
			if (baseBuff.id==id&&baseBuff.eId==eId)
			{
				baseBuff.disposeObject();
				bufArr.RemoveAt(i);
				break;
			}
		}
	}


	public void playSkillToBuff(BaseBuffData baseBuffData)
	{
		string EId = baseBuffData.src_id.ToString();

		SkillBuff b = createSkillBuff(EId, baseBuffData.id);
		b.play(null, 1, new Vector2(baseBuffData.x, baseBuffData.y), 0);
	}
	
	
	
	public void playPlayerBuff(ThingPlayer self, PlayerBuffData baseBuffData)
	{

		string EId = baseBuffData.src_id.ToString();

		// For effect id "5002" the player keeps a single buff in self.playerBuff. If one is
		// already there, UpdateData refreshes it and no new buff is made; otherwise a new buff is
		// played and stored there.
		if (EId=="5002"&&self.playerBuff!=null)
		{
		  self.playerBuff.UpdateData();
		  return;
		}
		PlayerBuff b = createPlayerBuff(EId, baseBuffData);
		b.play(self, 1, null, 0);
		
		if (EId=="5002")
		   self.playerBuff = b;
	}
	
	/// <summary>
	/// Walks the list from the end, so when several buffs match, the most recently added one is
	/// removed. A buff with effectEnd of 1 runs ShowEffectEnd instead of being disposed at once;
	/// either way it leaves playerBuffArr.
	/// </summary>
	public void hidePlayerBuff(long id, string eId)
	{
		int count = playerBuffArr.Count;
		for (int i=count-1; i>=0; i--)
		{
			PlayerBuff playerBuff = playerBuffArr[i];
			
			if (playerBuff.data.id==id&&playerBuff.eId==eId)
			{
				if (playerBuff.effectEnd==1)
				playerBuff.ShowEffectEnd();
				else
				playerBuff.disposeObject();
				playerBuffArr.RemoveAt(i);
				break;
			}
		}
	}
	
	public void hideDeadBuff(long id)
	{
		int count = playerBuffArr.Count;
		for (int i=0; i<count; i++)
		{
			PlayerBuff playerBuff = playerBuffArr[i];
			
			// The && stops int.Parse from running unless data.id matches, so only those entries
			// need a numeric eId; "9001" passes the check and "10001" does not.
			if (playerBuff.data.id==id&&int.Parse(playerBuff.eId)<10000)
			{
				playerBuff.disposeObject();
				playerBuffArr.RemoveAt(i);
				break;
			}
		}
	}
	
	public void playActionEffect(ThingPlayer self, string actionId, float add_time=0, int recovery=0, object target=null)
	{

		ActionEffect e = createActionEffect(actionId);
		// recovery is written only when positive; otherwise the object keeps its current value,
		// which for a pooled object is whatever an earlier use set.
		if (recovery>0)
		e.recovery = recovery;
		e.play(self, 1, target, add_time);

	}
	
	public void playFSBaseCombineActionEffect(ThingPlayer self,string action1Id, string action2Id, int add_count, float add_time=0, int recovery=0, object target=null)
	{
		CombineActionEffect e = createCombineActionEffect(action1Id, action2Id, add_count, 0, null);
		if (recovery>0)
		e.recovery = recovery;
		e.play(self, 1, target, add_time);
	}
	
	/// <summary>
	/// Reuses the oldest idle effect for this id, or else builds one. position reaches only new
	/// objects, so a pooled one keeps the position it was built with.
	/// </summary>
	public HitEffect createHitEffect(string eId, int position)
	{
		List<HitEffect> eList = new List<HitEffect>();
		if (hitEffectPool.ContainsKey(eId))
		{
			eList = hitEffectPool[eId];
		}
		
		if (eList.Count > 0)
		{
			HitEffect e = eList[0];
			eList.RemoveAt(0);
			return e;
		}
		else
		{
			return new HitEffect(eId, position);
		}
		
	}
	
	/// <summary>
	/// Appends to the end of the id's list; because create takes index 0, the pool hands objects
	/// out oldest first.
	/// </summary>
	public void returnHitEffect(HitEffect e_obj)
	{
		if (!hitEffectPool.ContainsKey(e_obj.eId))
		{
			hitEffectPool.Add(e_obj.eId, new List<HitEffect>());
		}
		hitEffectPool[e_obj.eId].Add(e_obj);
	}
	
	/// <summary>
	/// A pooled object gets this call's attack data in _vo, but position still applies only to new
	/// objects.
	/// </summary>
	public SkillEffect createSkillEffect(string eId, int position, AttackVO vo)
	{
		List<SkillEffect> eList = new List<SkillEffect>();
		if (skillEffectPool.ContainsKey(eId))
		{
			eList = skillEffectPool[eId];
		}
		
		if (eList.Count > 0)
		{
			SkillEffect e = eList[0];
			eList.RemoveAt(0);
			e._vo = vo;
			return e;
		}
		else
		{
			return new SkillEffect(eId, position, vo);
		}
	}

	public static Dictionary<long, List<SkillEffect>> wingSkillDic = new Dictionary<long, List<SkillEffect>>();
	
	public void returnSkillEffect(SkillEffect e_obj)
	{
		if (!skillEffectPool.ContainsKey(e_obj.eId))
		{
			skillEffectPool.Add(e_obj.eId, new List<SkillEffect>());
		}
		skillEffectPool[e_obj.eId].Add(e_obj);
	}
	
	/// <summary>
	/// Applies the same shielding checks as playAll, then acts only when otherSkill is 1: isFire
	/// picks an arrow effect, otherwise a skill effect at the attack's position.
	/// </summary>
	public void PlayOtherSkill(AttackVO vo)
	{
		if (vo == null) return;
		if (vo.attackId==PlayerData.getInstance().data.roleId&&SettingData.getInstance().VoData.isShieldSelfEffect)
		   return;
		if (vo.attackId!=PlayerData.getInstance().data.roleId&&SettingData.getInstance().VoData.isShieldEffect)
		   return;
		if (vo.otherSkill == 1)
		{  
			if(vo.isFire)
			{
				string EId = vo.effect_id.ToString();
				ArrowEffect e = createArrowEffect(EId, vo.move_speed, vo);
				e.play(vo.attackPlayer, vo.effect_scale, vo.targetPlayer, 0);	
			}
			else
			{
				string EId = vo.effect_id.ToString();
				SkillEffect e = createSkillEffect(EId, vo.effect_position, vo);
				e.play(vo.attackPlayer, vo.effect_scale, vo.targetPlayer, vo.add_time);	
			}
		}
	}
	
	/// <summary>
	/// A pooled arrow gets the new attack data but keeps the move speed it was built with.
	/// </summary>
	public ArrowEffect createArrowEffect(string eId, int move_speed, AttackVO vo)
	{
		List<ArrowEffect> eList = new List<ArrowEffect>();
		if (arrowEffectPool.ContainsKey(eId))
		{
			eList = arrowEffectPool[eId];
		}
		
		if (eList.Count > 0)
		{
			ArrowEffect e = eList[0];
			eList.RemoveAt(0);
			e._vo = vo;
			return e;
		}
		else
		{
			return new ArrowEffect(eId, move_speed, vo);
		}
	}
	
	public void returnArrowEffect(ArrowEffect e_obj)
	{
		if (!arrowEffectPool.ContainsKey(e_obj.eId))
		{
			arrowEffectPool.Add(e_obj.eId, new List<ArrowEffect>());
		}
		arrowEffectPool[e_obj.eId].Add(e_obj);
	}
	
	
	public ActionEffect createActionEffect(string eId)
	{
		List<ActionEffect> eList = new List<ActionEffect>();
		if (actionEffectPool.ContainsKey(eId))
		{
			eList = actionEffectPool[eId];
		}
		
		if (eList.Count > 0)
		{
			ActionEffect e = eList[0];
			eList.RemoveAt(0);
			return e;
		}
		else
		{
			return new ActionEffect(eId);
		}
	}
	
	public void returnActionEffect(ActionEffect e_obj)
	{
		if (!actionEffectPool.ContainsKey(e_obj.eId))
		{
			actionEffectPool.Add(e_obj.eId, new List<ActionEffect>());
		}
		actionEffectPool[e_obj.eId].Add(e_obj);
	}
	
	
	public CombineActionEffect createCombineActionEffect(string eId1, string eId2, int add_count, int position=0, AttackVO vo=null)
	{
		List<CombineActionEffect> eList = new List<CombineActionEffect>();
		// The pool is keyed on the first id only, so a reused object takes its parts anew for this
		// call's second id, add count and position.
		if (combineActionEffectPool.ContainsKey(eId1))
		{
			eList = combineActionEffectPool[eId1];
		}
		
		if (eList.Count > 0)
		{
			CombineActionEffect e = eList[0];
			eList.RemoveAt(0);
			e.reuse(eId2, add_count, position);
			e._vo = vo;
			return e;
		}
		else
		{
			return new CombineActionEffect(eId1, eId2, add_count, position, vo);
		}
	}
	
	public void returnCombineActionEffect(CombineActionEffect e_obj)
	{
		if (!combineActionEffectPool.ContainsKey(e_obj.eId1))
		{
			combineActionEffectPool.Add(e_obj.eId1, new List<CombineActionEffect>());
		}
		combineActionEffectPool[e_obj.eId1].Add(e_obj);
	}
	
	/// <summary>
	/// Both branches set the buff's id and add it to bufArr, so every base buff handed out stays
	/// tracked as active until hideBaseBuff removes it.
	/// </summary>
	public BaseBuff createBaseBuff(string eId, int sId)
	{
		List<BaseBuff> eList = new List<BaseBuff>();
		if (baseBuffPool.ContainsKey(eId))
		{
			eList = baseBuffPool[eId];
		}
		
		if (eList.Count > 0)
		{
			BaseBuff e = eList[0];
			eList.RemoveAt(0);
			e.id = sId;
			bufArr.Add(e);
			return e;
		}
		else
		{
			BaseBuff b = new BaseBuff(eId, sId);
			bufArr.Add(b);
			return b;
		}
	}
	
	public void returnBaseBuff(BaseBuff e_obj)
	{
		if (!baseBuffPool.ContainsKey(e_obj.eId))
		{
			baseBuffPool.Add(e_obj.eId, new List<BaseBuff>());
		}
		baseBuffPool[e_obj.eId].Add(e_obj);
	}
	
	public SkillBuff createSkillBuff(string eId, int sId)
	{
		List<SkillBuff> eList = new List<SkillBuff>();
		if (skillBuffPool.ContainsKey(eId))
		{
			eList = skillBuffPool[eId];
		}
		
		if (eList.Count > 0)
		{
			var skillBuff = eList[0];
			eList.RemoveAt(0);
			skillBuff.id = sId;
			// A pooled buff whose avatar is null stays out of the pool, and a newly built buff is
			// returned in its place.
			if( skillBuff.avatar!= null )
				return skillBuff;
		}
		return new SkillBuff(eId, sId);
	}

	
	public void returnSkillBuff(SkillBuff e_obj)
	{
		if (!skillBuffPool.ContainsKey(e_obj.eId))
		{
			skillBuffPool.Add(e_obj.eId, new List<SkillBuff>());
		}
		skillBuffPool[e_obj.eId].Add(e_obj);
	}
	
	
	
	/// <summary>
	/// A pooled buff gets the new data, and in either case the buff joins playerBuffArr so the hide
	/// methods can find it.
	/// </summary>
	public PlayerBuff createPlayerBuff(string eId, PlayerBuffData data)
	{
		List<PlayerBuff> eList = new List<PlayerBuff>();
		if (playerBuffPool.ContainsKey(eId))
		{
			eList = playerBuffPool[eId];
		}
		
		if (eList.Count > 0)
		{
			PlayerBuff e = eList[0];
			eList.RemoveAt(0);
			e.data = data;
			playerBuffArr.Add(e);
			return e;
		}
		else
		{
			PlayerBuff b = new PlayerBuff(eId, data);
			playerBuffArr.Add(b);
			return b;
		}
	}
	
	public void returnPlayerBuff(PlayerBuff e_obj)
	{
		if (!playerBuffPool.ContainsKey(e_obj.eId))
		{
			playerBuffPool.Add(e_obj.eId, new List<PlayerBuff>());
		}
		playerBuffPool[e_obj.eId].Add(e_obj);
	}
	
	
	public DeadEffect createDeadEffect(string eId)
	{
		List<DeadEffect> eList = new List<DeadEffect>();
		if (deadEffectPool.ContainsKey(eId))
		{
			eList = deadEffectPool[eId];
		}
		
		if (eList.Count > 0)
		{
			DeadEffect e = eList[0];
			eList.RemoveAt(0);
			return e;
		}
		else
		{
			return new DeadEffect(eId);
		}
	}
	
	public void returnDeadEffect(DeadEffect e_obj)
	{
		if (!deadEffectPool.ContainsKey(e_obj.eId))
		{
			deadEffectPool.Add(e_obj.eId, new List<DeadEffect>());
		}
		deadEffectPool[e_obj.eId].Add(e_obj);
	}

	public void playWingSelfSkill(long roleId)
	{
		// && binds tighter than ||, so this returns when another player's wing effects are
		// shielded, or when all players are shielded, even for the local player's own role.
		if (PlayerData.getInstance().data.roleId!=roleId&&SettingData.getInstance().VoData.isShieldWing||SettingData.getInstance().VoData.isShieldAllPlayer)
		   return;
		string effect = "420000007";
		UserPlayer userPlayer = ThingUtil.getUserPlayerById(roleId);

		// A player with no avatar gets no effect; the method logs and returns before taking
		// anything from the pool.
		if (userPlayer.avatar == null) {
			Debug.Log("avatar null");
			return;
		}

		SkillEffect e = createSkillEffect(effect, 1, null);
		e.play(userPlayer, 1, userPlayer, 0);


	}
}
}
