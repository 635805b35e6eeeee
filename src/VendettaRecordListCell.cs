using UnityEngine;
using Proto;

/// <summary>
/// One record of the vendetta list (ProtoKiller): a card for a player who killed or was killed
/// by the player. The record as the protocol holds it carries no field to print yet.
/// </summary>
public class VendettaRecordListCell : MonoBehaviour
{
	public ProtoKiller data;

	void Start ()
	{
		UISprite bg = UICreate.createUISprite (gameObject, "defaultBaseboard6");
		bg.name = "bg";
		bg.SetDimensions (320, 105);
	}
}
