public class SettingVO
{
}
