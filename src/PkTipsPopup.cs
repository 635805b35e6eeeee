/*
 * Builds a fixed tips popup in Start from sprites, labels and a close button. The close button
 * stays hidden for three seconds before it can be used. Closing releases the revival atlas, clears
 * the shared instance and starts a guide step toward the Pack tab.
 */
using AssemblyCSharp;
using UnityEngine;

public class PkTipsPopup:Popup
{
	private static PkTipsPopup instance;
	private Button btnClose;

	void Start()
	{
		updateReaderQ(3410);
		transform.localScale = Vector3.one;

		transform.localPosition = new Vector3(0, 0,-400);
		UISprite bg01=UICreate.createUISprite(gameObject,"defaultBaseboard0",0,15);
		bg01.depth=-1;
		bg01.SetDimensions(634,258);

		UICreate.createSimpleBg(gameObject,
		                        UrlManager.GetImagesPath("revival/bg1.png"),
		                            -200,28,0,0).depth=1;
		UICreate.createUISprite(gameObject,"defaultBaseboard10",0,-3).SetDimensions(600,190);
		UILabel tips=UICreate.createNormalLabel(gameObject, LanUtil.getValue (110217),-123,80,420,200);
		tips.spacingY=3;
		UICreate.createUISprite (gameObject, "titleBg1", 52, 112).SetDimensions (285, 30);
		UICreate.createNormalLabel (gameObject,LanUtil.getValue (110218),0,121,180,30).fontSize=20;
		btnClose=UICreate.createButton (gameObject, "", 316, 144, 73, 73, 24);
		btnClose.styleName = "closeButton";
		btnClose.onClick = onClose;
		// The popup cannot be dismissed until delayShow re-enables the close button three seconds
		// later.
		btnClose.gameObject.SetActive (false);
		Invoke ("delayShow", 3);
	}

	private void delayShow()
	{
		btnClose.gameObject.SetActive (true);
	}
	private void onClose(GameObject go)
	{
		destroy ();
	}

	/// <summary>
	/// Clearing instance lets the next getInstance build a fresh popup instead of returning the
	/// destroyed one.
	/// </summary>
	public override void destroy ()
	{
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath("revival","uiatlas"));
		base.destroy ();
		instance = null;

		NewBieUtil.GuideToTab("201201016","Pack");

	}
	
	/// <summary>
	/// Creates a new GameObject holding the popup when none exists; Unity runs its Start on a later
	/// frame.
	/// </summary>
	public static PkTipsPopup getInstance()
	{
		if (instance == null) 
		{
			GameObject go=new GameObject();

			instance=go.AddComponent<PkTipsPopup>();
		}

		return instance;
	}
}
