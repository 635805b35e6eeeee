// The project's own small map of the main screen: the scene's name and the role's point; a click opens the map of the world.
using UnityEngine;
using AssemblyCSharp;

public class MiniMapPanel : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy only while it still points at this panel, so a newer
	/// panel's reference survives an older one's destruction.
	/// </summary>
	public static MiniMapPanel instance;

	private UISprite bg;
	private UILabel lblName;
	private UILabel lblPoint;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		gameObject.name = "miniMap";
		bg = UICreate.createUISprite (gameObject, "miniMapBg", 0, 0, onClick);
		bg.name = "miniMapBg";
		bg.SetDimensions (148, 136);
		lblName = UICreate.createLabel (gameObject, "", 0, 58, 140, 30, 18);
		lblName.name = "lblName";
		lblName.pivot = UIWidget.Pivot.Center;
		lblPoint = UICreate.createLabel (gameObject, "", 0, -58, 140, 30, 16);
		lblPoint.name = "lblPoint";
		lblPoint.pivot = UIWidget.Pivot.Center;
		// Refreshes at once and then every half second.
		InvokeRepeating ("refresh", 0f, 0.5f);
	}

	void refresh ()
	{
		RoleData data = PlayerData.getInstance ().data;
		if (data == null)
			return;
		lblName.text = WorldMapUtil.getCurrentMapName (data.sceneId);
		// Takes the live player position when the player object exists, else the stored px and py.
		// The point becomes a map cell only once map data is loaded, and the label truncates both
		// parts to integers.
		Vector2 point = GlobalVar.player != null ? GlobalVar.player.currentPoint : new Vector2 (data.px, data.py);
		Vector2 cell = MapUtil.mapData != null ? MapUtil.getCellPoint (point.x, point.y) : point;
		lblPoint.text = (int)cell.x + "," + (int)cell.y;
	}

	private void onClick (GameObject go)
	{
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("mapWorld"));
	}

	void OnDestroy ()
	{
		if (instance == this)
			instance = null;
	}
}
