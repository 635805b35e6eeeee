/*
 * Shows a dropped item on the ground and moves it through pickup. When it enters view it builds an
 * avatar with a name label, a background, a type icon and a shine effect. Each frame it checks
 * whether the item can be pulled in automatically. A pickup request goes to the server, and play()
 * tweens the avatar toward the local player. The waitDispose flag ties these steps together: while
 * the tween runs it blocks pickup and makes dispose return early, until finish or onFinished
 * clears it.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class DropItemThing : ThingPlayer
	{
		/// <summary>
		/// Incremented in initEffect each time an avatar is built; nothing here decrements it.
		/// </summary>
		public static int Count = 0;
		public long pickupRoleId;
		public int color;
		/// <summary>
		/// True from play() until finish or onFinished; while set, isCanPickup is false and dispose
		/// returns without destroying anything.
		/// </summary>
		private bool waitDispose = false;
		private UISprite itemNameBg;/// 拾取物明细背景框
		private UILabel lblItemName;/// 捡取物品名字
		/// <summary>
		/// Scene recorded when the avatar is built; finish compares it with the current scene to
		/// decide whether to dispose.
		/// </summary>
		private int sceneId = 0;

		private void initEffect()
		{
			sceneId = PlayerData.getInstance().data.sceneId;
			_avatar = new GameObject ();
			_avatar.name = data.roleId.ToString();
			_avatar.transform.parent = DataUtils.getThingGo ? DataUtils.getThingGo.transform : null; /// 掉落在数据层下
			string pickupText = "";
			int pickupType = 0;
			int cid = int.Parse(itemData.cid);/// 掉落的交易类型
			// Values below 4 index the table below and replace cid with an item id, and the label
			// is prefixed with the amount; for example cid "2" takes item[2] as its config key.
			if(cid < 4)/// 货币类型
			{
				string[] item = {"207000001", "207000002", "205910003", "205910004"};/// 货币类型变成物品跟装备类型
				itemData.cid = item[cid];
				pickupText = itemData.amount.ToString();
			}
			else
			{
				// play() uses dropItemType as an index into a two-entry sound array, so only 0 or
				// 1 are valid values there.
				itemData.dropItemType = 1;
				pickupType = ToolUtil.GetItemPickUpType(itemData.cid);
			}
			object props = JsonUtil.getMiniObject (ConfigManager.getInstance().getMiniJson("item"), itemData.cid);
			string pickupName = pickupText + JsonUtil.getString(props, "name");
			itemNameBg = UICreate.createUISprite(_avatar, "shadowBG", 0, 30);
			itemNameBg.color = new Color(1, 1, 1,0.549019622f);/// 设置#8C8C8C8C的alhha通道
			itemNameBg.depth = 2;
			color = JsonUtil.getInt(props, "color");
			lblItemName = UICreate.createLabel(_avatar, pickupName, 0, 0, 100, 30, 20);
			lblItemName.color = ToolUtil.getPropsColor(color);
			lblItemName.pivot = UIWidget.Pivot.Center;
			lblItemName.depth = 3;
			lblItemName.transform.localPosition = new Vector3(0, 30, 0);
			// The background is the label size plus 30 pixels of width and 10 of height as
			// padding.
			itemNameBg.SetDimensions(lblItemName.width + 30, lblItemName.height + 10);
            if (SettingData.getInstance().VoData.isShieldToolName)
            {
                shieldMonsterName(false);/// 是否屏蔽拾取物品名字
            }
			// A color of 999 takes part in frameScript's hook check, so while hooking these drops
			// are skipped only if HookUtil.autoPickUp is at least 999.
			if (pickupType < 2)
				color = 999;
			UISprite imgPickupType = UICreate.createUISprite(_avatar, "pickup_" + pickupType, 0, 0);
			imgPickupType.depth = 1;
			NGUITools.AddWidgetCollider(_avatar); 
			UIEffect effect = UICreate.createEffect(_avatar, UrlManager.ModelPath("propShine", "effects/fight"));
			effect.transform.localEulerAngles = new Vector3 (320, 0, 0);
			_avatar.transform.eulerAngles = Vector3.zero;
			_avatar.transform.Rotate(new Vector3(-40, 180, 180));
			// The drop's 2D point maps to world x and z, at a fixed height of -45.
			_avatar.transform.position = new Vector3(data.px, -45, data.py);
			Count++;
			HookControl.Instance.minProtectedTime = -1;/// 每次拾取物出来的时候，把挂机的保护时间点-1
		}
		

		public DropItemData itemData
        {
            get { return data as DropItemData; }
        }

		public bool isCanPickup
        {
            // Pickable only once the avatar exists, the server protection tick has passed, and no
            // fly-in tween is running.
            get { return _avatar != null && GlobalVar.cur_tick > itemData.protectTime && !waitDispose; }
        }

		protected override void onEnterView()
        {
            // Builds the avatar once; later entries into view only reactivate a hidden avatar.
            if (_avatar == null && !isLoading)
                initEffect();
            else if (_avatar != null && !_avatar.activeSelf)
                _avatar.SetActive(true);
        }

		public override void frameScript()
        {
          if(!isCanPickup || (color <= HookUtil.autoPickUp && GlobalVar.hooking && !HookControl.Instance.isPause))
          	 return;/// 无法捡取状态 || 挂机状态（挂机状态下品质不高于我设置的品质的物品不进行拉取)
		  Vector2 curPoint = RolePlayer.getInstance().currentPoint;
		  // Distance is measured between 2D current points; the item must be closer than 60 and
		  // the bag must have room. The frame script then removes itself, so the request is sent
		  // once.
		  if ((Vector2.Distance(curPoint, currentPoint) < 60) && PackListUtil.getInstance().canPutInto(itemData.cid))
		  {
			 ///  至少走进拾取范围内，并且可以装入包裹，才拉取走
			pickup();
			FrameTimerManager.getInstance("default").remove(frameScript);
		  }
        }
		
        public void onPickup(GameObject g)
		{
			// Checks run in order (bag space, then protection time), and each shows its own
			// message; only when both pass does the role walk to the item.
			if(!PackListUtil.getInstance().canPutInto(itemData.cid))
			   OperateAlert.getInstance().show(LanUtil.getValue(101818));
			else if(itemData.protectTime > GlobalVar.cur_tick)
			   OperateAlert.getInstance().show(LanUtil.getValue(101819));
			else RolePlayer.getInstance().moveToObject(this, RolePlayer.SCENE);
		}
		
		public void pickup()
        {
            // An item id of 0 makes pickup do nothing.
            if (itemData.id == 0) return;
            // If the item can be picked up, only the server request is sent; otherwise the fly-in
            // animation plays straight away.
            if (isCanPickup)
                PlayerConnect.pickUp(itemData.id);
            else
                play();
        }
		
		public void play()
        {
            if (_avatar == null)
            {
                DebugManager.Log("avatar is null");
                return;
            }
            // Set before the tween starts, so a dispose call during the 0.5 second flight is
            // ignored.
            waitDispose = true;
			UserPlayer player = ThingUtil.getUserPlayerById(PlayerData.getInstance().data.roleId);/// 通过id获取玩家
			Vector3 toPos = player.avatar.transform.localPosition; /// 获取玩家的位置
			// The target keeps the player's local x and z but drops to a height of -100.
			toPos.y = -100;
			TweenPosition tween = TweenPosition.Begin(_avatar, 0.5f, toPos);
            tween.method = UITweener.Method.EaseIn;
            tween.AddOnFinished(onFinished);
			string[] arr = {"pick_coin", "pick_goods"};
			AudioManager.play(arr[itemData.dropItemType], false);
        }

		/// <summary>
		/// Clears the wait, but destroys the drop only when the scene has changed since its avatar
		/// was built.
		/// </summary>
		public void finish()
        {
            waitDispose = false;
            if (sceneId != PlayerData.getInstance().data.sceneId)
                dispose();
        }

		void onFinished()
        {
            // The flag must be cleared first, or dispose would return without destroying anything.
            waitDispose = false;
            dispose();
        }

		/// <summary>
		/// 是否屏蔽拾取物品名字
		/// </summary>
		public override void shieldMonsterName(bool isVisible)
        {
            // Toggles only when the label's state differs from the request; the background follows
            // the label, and nothing happens if the label was never built.
            if (lblItemName != null && lblItemName.gameObject.active != isVisible)
            {
				lblItemName.gameObject.SetActive(isVisible);
                if (itemNameBg != null)
                {
					itemNameBg.gameObject.SetActive(isVisible);
                }
            }
        }
		
		public override void dispose()
        {
            // Returns early while the fly-in tween is running.
            if (waitDispose)return;
            UnityEngine.Object.Destroy(_avatar);
            _avatar = null;
            base.dispose();
            ThingUtil.remove(this);
        }
	}
}
