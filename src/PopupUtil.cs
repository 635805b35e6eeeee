public class PopupUtil
{
}
