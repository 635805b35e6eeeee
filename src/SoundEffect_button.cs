using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Speaker icon that turns the sound effects on and off, showing the crossed speaker while off.
/// </summary>
public class SoundEffect_button : MonoBehaviour
{
	private UIAtlasSimpleBg icon;

	void Start ()
	{
		icon = UICreate.createUIAtlasSimpleBg (gameObject, url (), 0, 0, 47, 35);
		BoxCollider box = gameObject.AddComponent<BoxCollider> ();
		box.size = new Vector3 (47, 35, 0);
		UIEventListener.Get (gameObject).onClick = onClick;
	}

	private string url ()
	{
		bool on = SettingData.getInstance ().VoData.IsSound_Effect;
		return UrlManager.ModuleAtlasPath ("setting", on ? "speaker" : "disSpeaker", "uiatlas");
	}

	private void onClick (GameObject go)
	{
		SettingVO vo = SettingData.getInstance ().VoData;
		vo.IsSound_Effect = !vo.IsSound_Effect;
		SettingUtil.rSetting ();
		if (icon != null)
			icon.Url = url ();
	}
}
