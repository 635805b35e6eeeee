/// <summary>
/// Set while an equipment upgrade is waiting for the pack to refresh.
/// </summary>
public class UpgradeEquipUtil
{
	public static bool isUpgrade = false;
}
