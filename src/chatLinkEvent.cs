using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Makes the links of a record or chat label clickable: "nameClick,id/..." or a bare id in a
/// record list opens that player's info, "getFlaunt,id" asks for a shown-off item.
/// </summary>
public class chatLinkEvent : MonoBehaviour
{
	/// <summary>The object holding the label whose links are read.</summary>
	public GameObject parent;
	/// <summary>Set by the record lists, whose bare links are player ids.</summary>
	private bool recordLinks;

	public void SetBaoGe()
	{
		recordLinks = true;
	}

	public void SetLuckyList()
	{
		recordLinks = true;
	}

	public void SetHunt()
	{
		recordLinks = true;
	}

	public void SetMoneyCat()
	{
		recordLinks = true;
	}

	void OnClick()
	{
		UILabel label = (parent != null ? parent : gameObject).GetComponent<UILabel>();
		if (label == null) return;
		string url = label.GetUrlAtPosition(UICamera.lastHit.point);
		if (string.IsNullOrEmpty(url)) return;
		string[] parts = url.Split(',');
		long roleId;
		if (parts[0] == "nameClick" && parts.Length > 1) {
			if (long.TryParse(parts[1].Split('/')[0], out roleId)) lookAt(roleId);
		} else if (parts[0] == "getFlaunt" && parts.Length > 1) {
			AppFacade.getInstance().SendNotification("sGetFlauntInfo", parts[1]);
		} else if (recordLinks && long.TryParse(url, out roleId)) {
			lookAt(roleId);
		}
	}

	private void lookAt(long roleId)
	{
		if (roleId == PlayerData.getInstance().data.roleId) return;
		OtherPlayerData.currentWantLookRoleID = roleId;
		OtherPlayerData.lookType = 2;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo", 0, ModuleParam.ACTION_AUTO));
	}
}
