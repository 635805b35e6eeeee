/*
 * Draws one row of a ranking list that can show two kinds of record. createChildren lays out a
 * background and a row of centered labels at fixed x offsets. setData picks an overload by the
 * runtime type of the item: a ProtoPeakWarRank fills the top war columns, and a ProtoLMRole fills
 * the same labels with other fields, moves them and recolors them. clean blanks the label texts
 * and drops the references before the base cleanup.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class TopWarRankCell: DragListCell {
	private UILabel hangLabel;
	private UILabel nameLabel;
	private UILabel killLabel;
	private UILabel currentFloor;
	private UILabel pointsLabel;
	private UILabel pointsLabel2;
	private UISprite boadSprite;
	private ProtoPeakWarRank data;

	protected override void createChildren(){
		transform.localScale = Vector3.one;
		base.createChildren ();

		boadSprite = UICreate.createUISprite(gameObject,"defaultBaseboard13",183.0f,0,null);
		boadSprite.SetDimensions (730, 35, 1);
		boadSprite.name = "itemBg";


		hangLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		hangLabel.name = "hangLabel";
		hangLabel.depth = 2;
		hangLabel.pivot = UIWidget.Pivot.Center;
		hangLabel.transform.localPosition = new UnityEngine.Vector3(-115.0f,0,0);
		nameLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.name = "nameLabel";
		nameLabel.depth = 2;
		nameLabel.transform.localPosition = new UnityEngine.Vector3(25.0f,0,0);
		killLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		killLabel.pivot = UIWidget.Pivot.Center;
		killLabel.depth = 2;
		killLabel.name = "killLabel";
		killLabel.transform.localPosition = new UnityEngine.Vector3(178.0f,0,0);

		currentFloor = UICreate.createLabel(gameObject,"20",0,0,100,30,20);
		currentFloor.pivot = UIWidget.Pivot.Center;
		currentFloor.depth = 2;
		currentFloor.name = "currentFloor";
		currentFloor.transform.localPosition = new UnityEngine.Vector3(325.0f,0,0);
		pointsLabel = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		pointsLabel.pivot = UIWidget.Pivot.Center;
		pointsLabel.depth = 2;
		pointsLabel.name = "pointsLabel";
		pointsLabel.transform.localPosition = new UnityEngine.Vector3(465.0f,0,0);

		pointsLabel2 = UICreate.createLabel(gameObject,"",0,0,100,30,20);
		pointsLabel2.pivot = UIWidget.Pivot.Center;
		pointsLabel2.depth = 2;
		pointsLabel2.name = "pointsLabel";
		pointsLabel2.transform.localPosition = new UnityEngine.Vector3(465.0f,0,0);
	}

	protected override void setData(object data){
		// An item of any other type leaves the row unchanged.
		if (data is ProtoPeakWarRank)setData((ProtoPeakWarRank)data);
		if (data is ProtoLMRole)setData((ProtoLMRole)data);
	}

	private void setData(ProtoPeakWarRank data){
		// The player's own row is the one whose rank equals TopWarRankWindow.myRankIndex, which
		// setDatas sets from the reply and which is 0 before any reply. Its texts get the NGUI
		// [279A38] color prefix, so the color is carried in the text and the label color property
		// is not changed.
		if (data.rank == TopWarRankWindow.myRankIndex) {
			if(hangLabel != null)hangLabel.text = "[279A38]"+data.rank.ToString();
			if(nameLabel != null)nameLabel.text = "[279A38]"+data.role_name;
			if(killLabel != null)killLabel.text = "[279A38]"+data.kill_amount.ToString();
			if(currentFloor != null)currentFloor.text = "[279A38]"+data.floor.ToString();
			if(pointsLabel != null)pointsLabel.text = "[279A38]"+data.exploit.ToString();
		} else {
			if(hangLabel != null)hangLabel.text = data.rank.ToString();
			if(nameLabel != null)nameLabel.text = data.role_name;
			if(killLabel != null)killLabel.text = data.kill_amount.ToString();
			if(currentFloor != null)currentFloor.text = data.floor.ToString();
			if(pointsLabel != null)pointsLabel.text = data.exploit.ToString();
		}
	}

	private void setData(ProtoLMRole data){
		// There are no null checks here, so this overload needs createChildren to have run and
		// clean not to have been called yet.
		hangLabel.text = data.rank_index.ToString();
		nameLabel.text = data.role_name;
		killLabel.text = data.league_name;
		currentFloor.text = data.role_force.ToString();
		pointsLabel.text = data.fight_score.ToString();
		pointsLabel2.text = data.server_id.ToString();

		// Both branches set a color, so a cell filled again with another role does not keep the
		// green from an earlier one.
		if(data.role_id == FactionVSData.roleId){
			hangLabel.color = pointsLabel.color = currentFloor.color = killLabel.color = nameLabel.color = pointsLabel2.color = Color.green;
		}else{
			hangLabel.color = pointsLabel.color = currentFloor.color = killLabel.color = nameLabel.color = pointsLabel2.color = Color.white;
		}
		// The columns are moved from the createChildren layout so that pointsLabel2 gets its own
		// sixth column at 490. In createChildren it sits on top of pointsLabel at 465.
		hangLabel.transform.localPosition = new UnityEngine.Vector3 (-136.0f, 0, 0);
		nameLabel.transform.localPosition = new UnityEngine.Vector3 (-13, 0, 0);
		killLabel.transform.localPosition = new UnityEngine.Vector3 (124, 0, 0);
		currentFloor.transform.localPosition = new UnityEngine.Vector3 (253, 0, 0);
		pointsLabel.transform.localPosition = new UnityEngine.Vector3 (385, 0, 0);
		pointsLabel2.transform.localPosition = new UnityEngine.Vector3 (490, 0, 0);
	}

	public override void clean ()
	{
		// Only the reference is dropped; nothing else is done to the sprite here.
		if (boadSprite != null)
			boadSprite = null;
		
		if (hangLabel != null) {
			hangLabel.text = "";
			hangLabel = null;
		}

		if (nameLabel != null) {
			nameLabel.text = "";
			nameLabel = null;
		}

		if (currentFloor != null) {
			currentFloor.text = "";
			currentFloor = null;
		}

		if (killLabel != null) {
			killLabel.text = "";
			killLabel = null;
		}

		if (pointsLabel != null) {
			pointsLabel.text = "";
			pointsLabel = null;
		}

		base.clean();
	}
}
