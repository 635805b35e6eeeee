public class UpgradeEquipUtil
{
}
