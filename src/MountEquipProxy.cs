using PureMVC.Patterns;

/// <summary>
/// Mount equipment requests. The project names none of their request or reply messages, so these
/// requests send nothing.
/// </summary>
public class MountEquipProxy : Proxy
{
	public new const string NAME = "MountEquipProxy";

	public MountEquipProxy () : base (NAME)
	{
	}

	public void sMountEquipPanelInfo ()
	{
	}

	public void sPutOnEquip (object body)
	{
	}

	public void sGetOffEquip (object body)
	{
	}

	public void sEquipCompound (object body)
	{
	}
}
