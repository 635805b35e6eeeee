/*
 * Shows a preview of a masterpiece worn by a model of the current player. getInstance creates the
 * window's GameObject on first use, and showWindow stores the pair object before calling show.
 * OnStart builds the frame, a RotationPlayer copied from the player's data, and a name label taken
 * from the config key "<obj_value>.cname". A click on the parent object closes the window, and
 * destroy removes the model and tells MasterpieceWindow to show its own model again.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class MasterpiecePreview : Window {

	private static MasterpiecePreview instance;
	public static MasterpiecePreview getInstance(){
		if (instance == null) {
			GameObject obj = new GameObject ();
			instance = obj.AddComponent<MasterpiecePreview> ();
			obj.name="MasterpiecePreview";
		}
		return instance;
	}

	private ProtoPairObj mp;
	/// <summary>
	/// OnStart reads mp, so it is stored before show is called.
	/// </summary>
	public void showWindow(ProtoPairObj mp){
		this.mp = mp;
		show ();
	}

	private RotationPlayer rotationPlayer;
	private UISprite bg;
	private UILabel lblName;
	protected override void OnStart () {
		z = -300;
		setSize (978, 510);
		base.bg.gameObject.SetActive (false);
		base.closeBtn.gameObject.SetActive (false);

		setBGStyle ("defaultBaseboard0");
		bg = UICreate.createUISprite(content,"defaultBaseboard2",414,-274);
		bg.SetDimensions (310, 450);

		UISprite blackbg = UICreate.createUISprite(bg.gameObject,"playerBg",0,-173);
		blackbg.depth=3;

		// The handler clears itself before calling destroy, so a second click does not destroy the
		// window twice.
		if(base.gameObject.transform.parent!=null){
			var listener=UIEventListener.Get(base.gameObject.transform.parent.gameObject);
			listener.onClick=(go)=>{
				listener.onClick=null;
				destroy();
			};
		}

		if (rotationPlayer == null) {
			// The model copies the player's identity, career and equipment so it wears their
			// current gear. The name, wing and level are blanked for UI display.
			UsData us = new UsData();
			us.cid = PlayerData.getInstance().data.cid;
			us.srcCid = PlayerData.getInstance().data.srcCid;
			us.category = PlayerData.getInstance().data.category;
			us.career = PlayerData.getInstance().data.career;
			us.nickname = "";
			us.hp = 1;
			us.kind = AnKind.USER;
			us.equipList = PlayerData.getInstance().data.equipList;
			us.IsUI = true;
			us.wingId = 0;
			us.lvl = 0;
			rotationPlayer = new RotationPlayer(content,"", us);
			// Career 3 is placed 10 px lower (-455 instead of -445).
			rotationPlayer.setLocation(415,PlayerData.getInstance().data.career==3?-455:-445,-200);
		}
		rotationPlayer.previewMasterpiece (mp);

		string nameStr = JsonUtil.getString (MasterpieceUtil.getConfig (), mp.obj_value+".cname");
		lblName = UICreate.createLabel (gameObject,nameStr , 367, -139, 100, 30, 20);
		lblName.effectStyle = UILabel.Effect.None;
		lblName.fontSize = 24;
		lblName.depth = 4;

		UISprite titleBg = UICreate.createUISprite(bg.gameObject,"titleBg7",2,187);
		titleBg.SetDimensions (220, 33);
		titleBg.depth = 3;

	}

	/// <summary>
	/// After closing, the MasterpieceWindow model is shown again if that window still exists.
	/// </summary>
	public override void destroy(){
		base.destroy ();
		if (rotationPlayer != null) {
			rotationPlayer.destroy ();
		}
		if (MasterpieceWindow.instance != null)
			MasterpieceWindow.instance.showModel ();
	}

}
