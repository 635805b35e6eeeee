/*
 * Runs a timed tutorial highlight on one skill icon: start dims the screen with a mask, loads a
 * particle effect and schedules over, which tears everything down. The static instance marks the
 * running mask, and over clears it. The load callback checks it, so an effect that arrives after
 * over has run, or after another mask has started, is released instead of shown.
 */
using UnityEngine;
using AssemblyCSharp;

public class BossSkillMask
{
	private GameObject tipEffect;

	private Transform skillObj;

	private Image img;

	public static BossSkillMask instance;

	private GameObject maskGo;

	public void start()
	{
		instance = this;
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("Skil_effects", "effects"), loadTipsIconBodyComplete, null, null, null, 2);
		FrameTimerManager.getInstance("default").add(300, 1, over);
		createBg();
	}

	private void createBg()
	{
		// Panel depth 5, with the sprite sized to the full screen width and height, so the dimmed
		// layer spans the whole view.
		maskGo = UICreate.createGameObject(DataUtils.getAnchorUIGo, 0f, 0f, 0f);
		maskGo.name = "mask";
		UIPanel maskPanel = maskGo.AddComponent<UIPanel>();
		maskPanel.depth = 5;
		maskGo.transform.localPosition = new Vector3(0f, 0f, 100f);
		UISprite bgSprite = UICreate.createUISprite(maskGo, "black_bg", 0f, 0f, onClick);
		bgSprite.alpha = 0.3f;
		bgSprite.SetDimensions((int)MainWinUtil.fullScreenWidth, (int)MainWinUtil.fullScreenHeight);
	}

	private void onClick(GameObject g)
	{
	}

	public void over()
	{
		if (maskGo != null)
		{
			UnityEngine.Object.Destroy(maskGo);
			maskGo = null;
		}
		if (tipEffect != null)
		{
			UnityEngine.Object.Destroy(tipEffect);
		}
		if (skillObj != null)
		{
			UnityEngine.Object.Destroy(skillObj.GetComponent<UIPanel>());
		}
		if (img != null)
		{
			img.gameObject.SetActive(value: false);
			UnityEngine.Object.DestroyObject(img.MainTexture);
			UnityEngine.Object.Destroy(img);
		}
		instance = null;
	}

	public void loadTipsIconBodyComplete(LoadParam param)
	{
		if (instance != this)
		{
			LoadManager.getInstance().removeResource(param.url);
			return;
		}
		tipEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("Skil_effects", typeof(GameObject))) as GameObject;
		// The effect is attached to this icon under the skill bar; if the icon is not found, the
		// whole highlight ends at once.
		skillObj = DataUtils.getSkillGo.transform.Find("smallIconPanel/411001004");
		if (skillObj == null)
		{
			LoadManager.getInstance().removeResource(param.url);
			over();
			return;
		}
		// Depth 20 lifts the icon and its effect above the mask. Toggling the object off and on
		// runs its disable and enable handlers again after the panel is added.
		skillObj.gameObject.AddComponent<UIPanel>().depth = 20;
		skillObj.gameObject.SetActive(value: false);
		skillObj.gameObject.SetActive(value: true);
		tipEffect.transform.parent = skillObj;
		tipEffect.transform.localPosition = new Vector3(40f, -84f, 0f);
		tipEffect.transform.localScale = new Vector3(1f, 1f, 1f);
		EffectUitl.resetShader(tipEffect.transform);
		for (int i = 0; i < tipEffect.transform.childCount; i++)
		{
			GameObject child = tipEffect.transform.GetChild(i).gameObject;
			if (child != null)
			{
				ParticleSystem particles = child.GetComponent<ParticleSystem>();
				if (particles != null)
				{
					particles.startSize = 0.4f;
				}
			}
		}
		LoadManager.getInstance().removeResource(param.url);
		img = UICreate.create<Image>(GameObject.Find("bottomMiddle"), 0f, 150f);
		img.gameObject.AddComponent<UIPanel>().depth = 20;
	}
}
