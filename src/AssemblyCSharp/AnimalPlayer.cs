using System.Collections;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	/// <summary>
	/// A thing that lives, walks and fights (monster, player, pet, cart): it walks a path point by
	/// point at its speed, plays attacks and being hit, dies and revives, and tells the things
	/// following it when it moves, dies or goes.
	/// </summary>
	public class AnimalPlayer : ThingPlayer
	{
		private const float DEFAULT_SPEED = 4f;

		/// <summary>Path points not yet walked.</summary>
		protected ArrayList walkingPath = new ArrayList();
		/// <summary>The next points after the one walked to now; filled from walkingPath.</summary>
		protected ArrayList _nextPointAry = new ArrayList();
		/// <summary>Point walked to now; x -1 when standing.</summary>
		protected Vector2 _nextPoint = new Vector2(-1, -1);
		protected Vector2 _lastPoint;
		protected Vector2 _targetTilePoint;
		protected bool _isMove;
		protected MoveSpeed _speed;
		protected bool _isXuanZhuan;
		protected ArrayList _followers = new ArrayList();
		protected GameObject shadow;
		private bool shadowVisible = true;

		public bool isDead;
		public bool isJumping;
		public bool isSwim;
		/// <summary>End point of the current walk.</summary>
		public Vector2 walkEnding;
		/// <summary>Attack that waits for the running attack to end.</summary>
		public AttackVO nextAttackVO;

		private Vector2 jumpFrom;
		private Vector2 jumpEnd;
		private int jumpHeight;
		private int jumpFrames;
		private int jumpFrame;

		public AnimalPlayer()
		{
			_speed = new MoveSpeed(this);
		}

		public AnData anData {
			get { return data as AnData; }
		}

		public Vector2 targetTilePoint {
			get { return _targetTilePoint; }
			set { _targetTilePoint = value; }
		}

		protected Vector2 nextPoint {
			get { return _nextPoint; }
		}

		protected static Object Instantiate(Object original)
		{
			return Object.Instantiate(original);
		}

		protected static void Destroy(Object obj, float delay = 0f)
		{
			Object.Destroy(obj, delay);
		}

		protected override void AddAnimationListener()
		{
			if (_avatar == null) return;
			animationListener = _avatar.GetComponent<AnimationListener>();
			if (animationListener == null) animationListener = _avatar.AddComponent<AnimationListener>();
			animationListener.player = this;
		}

		public override void frameScript()
		{
			base.frameScript();
			if (_isMove && !isJumping && _nextPoint.x != -1) onMove();
		}

		#region walking

		public bool isMove()
		{
			return _isMove;
		}

		public virtual void walking(ArrayList paths)
		{
			if (paths == null || paths.Count == 0 || isDead) return;
			walkingPath = (ArrayList)paths.Clone();
			walkEnding = (Vector2)paths[paths.Count - 1];
			if (!_isMove) {
				startMove();
				nextPathPoint(true);
			}
		}

		/// <summary>Drops the points still to walk; the point walked to now is kept.</summary>
		public void changePath()
		{
			walkingPath.Clear();
			_nextPointAry.Clear();
		}

		public void clearWalkSteps()
		{
			walkingPath.Clear();
			_nextPointAry.Clear();
			_nextPoint = new Vector2(-1, -1);
			_isMove = false;
		}

		protected void startMove()
		{
			_isMove = true;
			moveAction();
		}

		protected void startFly()
		{
			startMove();
		}

		/// <summary>Takes the next point of the path and walks to it; with none left the walk ends.</summary>
		protected virtual void nextPathPoint(bool isStart = false)
		{
			fillNextPoints();
			if (_nextPointAry.Count == 0) {
				walkEnd();
				return;
			}
			Vector2 point = (Vector2)_nextPointAry[0];
			_nextPointAry.RemoveAt(0);
			fillNextPoints();
			if (isStart) walkStart(point);
			else walkGridStart(point);
		}

		private void fillNextPoints()
		{
			while (_nextPointAry.Count == 0 && walkingPath.Count > 0) {
				_nextPointAry.Add(walkingPath[0]);
				walkingPath.RemoveAt(0);
			}
		}

		/// <summary>First point of a walk; the followers learn where the walk ends.</summary>
		protected virtual void walkStart(Vector2 point)
		{
			beginStep(point);
			foreach (object follower in _followers.ToArray())
				(follower as IFollower).onTargetMoved(this);
		}

		protected virtual void walkGridStart(Vector2 point)
		{
			beginStep(point);
		}

		private void beginStep(Vector2 point)
		{
			_lastPoint = _currentPoint;
			_nextPoint = point;
			_targetTilePoint = point;
			if (point != _currentPoint) {
				_speed.start(_currentPoint, point);
				direction = _speed.direction;
			}
			moveAction();
		}

		/// <summary>One frame of walking toward the point of this step.</summary>
		protected virtual void onMove()
		{
			Vector2 delta = _nextPoint - _currentPoint;
			float distance = delta.magnitude;
			if (distance <= _speed.step) {
				setTitlePoint((int)_nextPoint.x, (int)_nextPoint.y);
				_currentPoint = _nextPoint;
				if (_nextPointAry.Count > 0 || walkingPath.Count > 0) nextPathPoint();
				else walkEnd();
				return;
			}
			_currentPoint += delta / distance * _speed.step;
			data.px = (int)_currentPoint.x;
			data.py = (int)_currentPoint.y;
			if (root != null) root.transform.localPosition = new Vector3(_currentPoint.x, 0, _currentPoint.y);
		}

		/// <summary>Plays the walk.</summary>
		public virtual void moveAction()
		{
			if (actionState != 1 && !IsAttacking()) forceUpdate(1, fightStep(), false);
		}

		protected virtual void walkEnd()
		{
			stopMove();
		}

		public virtual void stopWalking()
		{
			walkingPath.Clear();
			_nextPointAry.Clear();
			_nextPoint = new Vector2(-1, -1);
			_isMove = false;
		}

		public virtual void stopMove()
		{
			stopWalking();
			if (!isDead && !IsAttacking()) forceUpdate(0, fightStep(), false);
		}

		/// <summary>Jumps to a point in an arc of the given height; speed in points a frame.</summary>
		public void jumpTo(float px, float py, int height, double speed = 0)
		{
			stopWalking();
			jumpFrom = _currentPoint;
			jumpEnd = new Vector2(px, py);
			jumpHeight = height;
			float step = speed > 0 ? (float)speed : _speed.step * 3;
			jumpFrames = Mathf.Max(1, Mathf.CeilToInt(Vector2.Distance(jumpFrom, jumpEnd) / step));
			jumpFrame = 0;
			isJumping = true;
			if (this == GlobalVar.player) GlobalVar.isJumping = true;
			direction = MapConfig.getDirectionByPoint(jumpFrom, jumpEnd);
			FrameTimerManager.getInstance().remove(onJump);
			FrameTimerManager.getInstance().add(1, 0, onJump);
		}

		private void onJump()
		{
			jumpFrame++;
			float t = (float)jumpFrame / jumpFrames;
			Vector2 point = Vector2.Lerp(jumpFrom, jumpEnd, t);
			_currentPoint = point;
			if (root != null) root.transform.localPosition = new Vector3(point.x, 4 * jumpHeight * t * (1 - t), point.y);
			if (jumpFrame < jumpFrames) return;
			FrameTimerManager.getInstance().remove(onJump);
			setTitlePoint((int)jumpEnd.x, (int)jumpEnd.y);
			isJumping = false;
			if (this == GlobalVar.player) GlobalVar.isJumping = false;
		}

		public virtual void Rush(Vector2 targetPos, int action = -1)
		{
			PlayRushing(targetPos, action);
		}

		/// <summary>Dashes to a point; the named method of the animation listener ends the rush.</summary>
		public virtual void PlayRushing(Vector2 pos, int action = -1, string rushCallBackName = "OnCompleteRushing", float delay = .05f)
		{
			if (root == null) return;
			stopWalking();
			direction = MapConfig.getDirectionByPoint(_currentPoint, pos);
			_currentPoint = pos;
			data.px = (int)pos.x;
			data.py = (int)pos.y;
			Hashtable args = iTween.Hash("position", new Vector3(pos.x, 0, pos.y), "time", 0.2f, "delay", delay, "islocal", true);
			if (rushCallBackName != null && animationListener != null) {
				args["oncomplete"] = rushCallBackName;
				args["oncompletetarget"] = animationListener.gameObject;
			}
			iTween.MoveTo(root, args);
		}

		public virtual void OnCompleteRushing()
		{
			setTitlePoint((int)_currentPoint.x, (int)_currentPoint.y);
		}

		#endregion

		#region followers

		public void addFollower(IFollower follower)
		{
			if (!_followers.Contains(follower)) _followers.Add(follower);
		}

		public void removeFollower(IFollower follower)
		{
			_followers.Remove(follower);
		}

		#endregion

		#region fight

		public virtual bool CanBeAttacked()
		{
			return !isDead;
		}

		protected bool CanAttack()
		{
			return !isDead && _avatar != null;
		}

		public bool IsAttacking()
		{
			return actionState == 2;
		}

		/// <summary>Starts an attack: faces the target, plays the attack, its effect and its sound.</summary>
		public virtual void attack(AttackVO vo)
		{
			if (IsAttacking() && anData.attacking != null && anData.attacking != vo) {
				nextAttackVO = vo;
				return;
			}
			anData.attacking = vo;
			if (vo.targetPoint != _currentPoint && vo.targetPoint != Vector2.zero)
				direction = MapConfig.getDirectionByPoint(_currentPoint, vo.targetPoint);
			if (_animationControl == null) {
				OnAttack();
				return;
			}
			forceUpdate(2, 1, true);
			PlayAttackEffect(vo);
			playFightSound(anData);
		}

		protected virtual void PlayAttackEffect(AttackVO vo)
		{
			if (!string.IsNullOrEmpty(vo.action_effect))
				EffectManager.getInstance().playActionEffect(this, vo.action_effect, vo.add_time, 0);
		}

		public virtual void playFightSound(AnData anData)
		{
			if (anData.attacking != null) AudioManager.play(anData.attacking.skillId.ToString());
		}

		/// <summary>Animation event at the hit frame.</summary>
		public virtual void OnAttack()
		{
			if (anData != null && anData.attacking != null) doAttacked(anData.attacking);
		}

		/// <summary>Plays the skill's effects and the targets' reaction.</summary>
		protected void doAttacked(AttackVO vo)
		{
			EffectManager.getInstance().playAll(vo);
			if (vo.isFire) return;
			foreach (object id in vo.targets) {
				AnimalPlayer target = ThingUtil.getThingById(System.Convert.ToInt64(id)) as AnimalPlayer;
				if (target != null) FightPlay.getInstance().playAttacked(vo, target);
			}
		}

		/// <summary>Animation event when an action starts.</summary>
		public void OnIntoAnimation()
		{
			_isXuanZhuan = false;
		}

		/// <summary>Animation event when an action ends: the waiting attack runs, else back to standing.</summary>
		public void OnExitAnimation()
		{
			_isXuanZhuan = false;
			if (nextAttackVO != null) {
				AttackVO vo = nextAttackVO;
				nextAttackVO = null;
				anData.attacking = null;
				attack(vo);
				return;
			}
			if (IsAttacking() && !isDead) forceUpdate(_isMove ? 1 : 0, fightStep(), false);
		}

		/// <summary>Animation event of a skill's extra moment: its effect on the target plays.</summary>
		public void OnSpecialEventCall()
		{
			if (anData != null && anData.attacking != null) EffectManager.getInstance().playAll(anData.attacking, SkillConst.TARGET);
		}

		/// <summary>Ends the main player's running attack (timed for skills without an end event).</summary>
		public static void SetSkillIsAttacking()
		{
			if (GlobalVar.player != null) GlobalVar.player.OnExitAnimation();
		}

		/// <summary>Being hit: the hurt reaction while standing.</summary>
		public virtual void attacked(AttackVO vo)
		{
			if (isDead || !anData.hurt || IsAttacking() || _isMove) return;
			forceUpdate(3, fightStep(), true);
		}

		public void cancelSkill(int skillId, int flag)
		{
			if (nextAttackVO != null && nextAttackVO.skillId == skillId) nextAttackVO = null;
			if (anData.attacking != null && anData.attacking.skillId == skillId) {
				anData.attacking = null;
				if (IsAttacking()) forceUpdate(0, fightStep(), true);
			}
		}

		/// <summary>The main player's killing blow on defenderId: the defender dies at once.</summary>
		public void lastFight(long defenderId)
		{
			AnimalPlayer defender = ThingUtil.getThingById(defenderId) as AnimalPlayer;
			if (defender == null || defender.anData == null) return;
			defender.anData.hp = 0;
			defender.checkDead();
		}

		/// <summary>A fight value of this thing changed (1 life, 2 magic, 4 fight state).</summary>
		public virtual void fightUpdate(ProtoFightInfo info)
		{
			switch (info.type) {
			case 1:
				int lost = anData.hp - info.value;
				anData.hp = info.value;
				if (lost > 0) TextTweenEffect.push(new TextTweenVO(this, 1, lost, 0));
				updateLife(anData.hp, anData.maxHp);
				if (this is RolePlayer) AppFacade.getInstance().SendNotification(NotiConst.UPDATE_PLAYER_HP);
				if (isDead && anData.hp > 0) revive();
				checkDead();
				break;
			case 2:
				anData.mp = info.value;
				if (this is RolePlayer) AppFacade.getInstance().SendNotification(NotiConst.UPDATE_PLAYER_MP, anData.mp);
				break;
			case 4:
				anData.fight_state = info.value;
				changeFightState();
				break;
			}
		}

		public virtual void changeFightState()
		{
			if (actionState == 0) forceUpdate(0, fightStep(), false);
		}

		protected void checkDead()
		{
			if (anData != null && anData.hp <= 0 && !isDead) dead();
		}

		protected virtual void dead()
		{
			if (isDead) return;
			isDead = true;
			stopWalking();
			foreach (object follower in _followers.ToArray())
				(follower as IFollower).onTargetDead(this);
			_followers.Clear();
			if (boxCollider) boxCollider.enabled = false;
			forceUpdate(4, 1, false);
		}

		protected virtual void revive()
		{
			isDead = false;
			if (boxCollider) boxCollider.enabled = true;
			forceUpdate(0, 1, true);
		}

		private int fightStep()
		{
			return anData != null && anData.fight_state > 0 ? 4 : 1;
		}

		#endregion

		#region look

		public override void initBody()
		{
			base.initBody();
			updateDisplayName(createDisplayName());
		}

		protected string createDisplayName()
		{
			return data.nickname;
		}

		protected void initShadow()
		{
			if (_avatar == null) return;
			if (shadow == null) {
				Transform parent = _avatar.transform.Find("root/shadow");
				UIEffect effect = UICreate.createEffect(parent != null ? parent.gameObject : _avatar, UrlManager.ModelPath("shadow", "effects"), 0, 0, 0);
				shadow = effect.gameObject;
				shadow.name = "shadow";
			}
			shadow.SetActive(shadowVisible);
		}

		public void setShadowVisible(bool visible)
		{
			shadowVisible = visible;
			if (shadow != null) shadow.SetActive(visible);
		}

		protected void SetRender(Transform target, bool visible)
		{
			if (target == null) return;
			foreach (Renderer renderer in target.GetComponentsInChildren<Renderer>(true))
				renderer.enabled = visible;
		}

		#endregion

		public override void dispose()
		{
			FrameTimerManager.getInstance().remove(onJump);
			foreach (object follower in _followers.ToArray())
				(follower as IFollower).onTargetGone(this);
			_followers.Clear();
			base.dispose();
		}

		/// <summary>Walking speed in points a frame (the thing's speed, times its mount's) and the facing of a step.</summary>
		protected class MoveSpeed
		{
			private AnimalPlayer owner;
			public float step = DEFAULT_SPEED;
			public int direction;

			public MoveSpeed(AnimalPlayer owner)
			{
				this.owner = owner;
			}

			public void updateSpeed()
			{
				AnData anData = owner.anData;
				float speed = anData != null && anData.spd > 0 ? (float)anData.spd : DEFAULT_SPEED;
				UsData usData = anData as UsData;
				if (usData != null && usData.mountsData != null && owner.animationControl != null && owner.animationControl.IsRideOnMount())
					speed *= usData.mountsData.speed;
				step = speed;
			}

			public void start(Vector2 from, Vector2 to)
			{
				updateSpeed();
				direction = MapConfig.getDirectionByPoint(from, to);
			}
		}
	}
}
