/*
 * Shows a rotating player model over a background image and sprite; Start creates the model,
 * placed lower for career 3, and SetData, which must come after Start, previews a
 * slot-to-equipment dictionary on it.
 */
using AssemblyCSharp;
using UnityEngine;

public class BoxViewPanel : MonoBehaviour
{
	private RotationPlayer avatar;

	private UISprite playerBg;

	private void Start()
	{
		if (avatar == null)
		{
			avatar = new RotationPlayer(base.gameObject, "");
			avatar.setLocation(230f, (PlayerData.getInstance().data.career == 3) ? (-480) : (-470), -290f);
			avatar.setColliderCenter(0f, 110f, 0f);
			avatar.changeBody();
		}
		UICreate.createSimpleBg(base.gameObject, UrlManager.GetImagesPath("others/view_bg.png"), 223, -331);
		playerBg = UICreate.createUISprite(base.gameObject, "playerBg", 223f, -480f);
		playerBg.depth = 1;
	}

	public void SetData(object data)
	{
		avatar.previewBody(data as System.Collections.Generic.Dictionary<int, EquipVO>);
	}
}
