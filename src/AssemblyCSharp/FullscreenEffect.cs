/*
 * Plays a full-screen animation loaded from an asset bundle for a set time, then restores the
 * normal view. The constructor builds a panel and starts the asynchronous load. The load callback
 * places the effect under that panel and calls OnStart, which turns off the main camera, moves the
 * anchored UI aside and schedules OnStop on the frame timer. OnStop undoes those steps, clears
 * GlobalVar.fullscreenEffect and releases the loaded resource. The wing subclass adds a player
 * model to the panel and blocks control while the effect runs.
 */
using UnityEngine;
using System.IO;

namespace AssemblyCSharp
{
	public class FullscreenEffect
	{
		public FullscreenEffect(string effectUrl, int duration)
		{
			this.effectUrl = effectUrl;
			this.duration = duration;

			content = UICreate.create<UIPanel> (null, 0, 0, 8000).gameObject;
			// The effect and the model are given zero local rotation, so both take on this 180
			// degree turn about the Y axis.
			content.transform.localEulerAngles = new Vector3 (0f, 180f);

			//加载动画
			LoadManager.Instance.Load(LoadFileType.UNITY3D, effectUrl, OnLoadAnimation);
		}

		protected void OnLoadAnimation(LoadParam param)
		{
			//添加动画
			effect = GameObject.Instantiate(param.assetbundle.Load(Path.GetFileNameWithoutExtension(effectUrl), typeof(GameObject))) as GameObject;
			effect.transform.parent = content.transform;
			effect.transform.localPosition = Vector3.zero;
			effect.transform.localEulerAngles = Vector3.zero;
			effect.transform.localScale = Vector3.one;
			// An AudioListener on the effect's own camera is turned off, so only the scene's
			// listener stays active.
			Transform tran = effect.transform.Find("cameraGRP/Main Camera");
			if (tran != null && tran.GetComponent<AudioListener>() != null)
				tran.GetComponent<AudioListener>().enabled = false;

			OnStart ();
		}

		protected virtual void OnStart()
		{
			GameWorld.main_camera.enabled = false;
			DataUtils.getAnchorUIGo.transform.localPosition = new Vector3 (5000f, 0f);
			FrameTimerManager.getInstance ().add (duration, 1, OnStop);
		}

		protected virtual void OnStop()
		{
			GlobalVar.fullscreenEffect = null;

			GameObject.Destroy (content);
			content = null;
			effect = null;

			GameWorld.main_camera.enabled = true;
			DataUtils.getAnchorUIGo.transform.localPosition = Vector3.zero;

			LoadManager.Instance.removeResource (effectUrl);
			// Removing the timer keeps OnStop from running a second time.
			FrameTimerManager.getInstance ().remove (OnStop);
		}

		protected GameObject content;
		protected GameObject effect;
		protected string effectUrl;
		protected int duration;
	}

	public class FirstEquipWingEffect : FullscreenEffect
	{
		public FirstEquipWingEffect(string effectUrl, int duration, int wingID)
			: base(effectUrl, duration)
		{
			//加载人物模型
			UsData data = new UsData ();
			data.career = PlayerData.getInstance().data.career;
			data.cid = PlayerData.getInstance().data.cid;
			data.srcCid = PlayerData.getInstance().data.srcCid;
			data.category = PlayerData.getInstance().data.category;
			data.nickname = "";
			data.hp = 1;
			data.kind = AnKind.USER;
			data.fashionList = PlayerData.getInstance().data.fashionList;
			data.equipList = PlayerData.getInstance().data.equipList;
			data.wingId = wingID;
			data.wingLvl = PlayerData.getInstance().data.wingLvl;
			data.IsUI = true;
			data.dir = 0;
			
			modelPlayer = new ModelPlayer ();
			// The model is a child of the base panel, so destroying content in OnStop removes it
			// too.
			modelPlayer.init (content, Vector3.zero, Vector3.zero, data, null, 1.5f);
		}

		protected override void OnStart()
		{
			//不允许操作
			GlobalVar.isMovingCam = true;
			GlobalVar.player.stopMove ();

			base.OnStart ();
		}

		protected override void OnStop()
		{
			// The camera lock is released only after the base has restored the view.
			base.OnStop ();

			GlobalVar.isMovingCam = false;
		}

		private ModelPlayer modelPlayer;
		private Vector3 dir;
	}
}
