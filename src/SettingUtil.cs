public class SettingUtil
{
}
