/*
 * Shows a clickable mastery badge. Start draws the icon and frame with a collider, setEffect
 * stores a positive tier and swaps in its effect, and a click opens FightSoulMasterWindow for the
 * stored tier, which is 0 if none was set.
 */
using UnityEngine;

public class FightSoulMaster : MonoBehaviour
{
	private UIAtlasSimpleBg phoenix;

	private UIAtlasSimpleBg grid;

	private UIEffect effect;

	private int type;

	private void Start()
	{
		phoenix = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("fightSoul", "phoenix"), 0f, 0f, 1, 1);
		phoenix.depth = 3;
		grid = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("fightSoul", "grid2"), 0f, 0f, 1, 1);
		grid.depth = 2;
		BoxCollider boxCollider = base.gameObject.AddComponent<BoxCollider>();
		boxCollider.size = new Vector3(70f, 70f);
		UIEventListener.Get(base.gameObject).onClick = showInfo;
	}

	private void showInfo(GameObject go)
	{
		FightSoulMasterWindow.getInstance().showWindow(type);
	}

	public void setEffect(int type)
	{
		// Zero or negative input is ignored and keeps the prior tier; tier 3 loads the model named
		// GUI_wuHun_select03.
		if (type > 0)
		{
			this.type = type;
			if (effect != null)
			{
				Object.Destroy(effect.gameObject);
			}
			effect = UICreate.createEffect(base.gameObject, UrlManager.ModelPath("GUI_wuHun_select0" + type, "effects/fightSoul"), 0f, 0f, 0f, null);
		}
	}

	private void OnDestroy()
	{
		if (phoenix != null)
		{
			phoenix.Clean();
			phoenix = null;
		}
		if (grid != null)
		{
			grid.Clean();
			grid = null;
		}
	}
}
