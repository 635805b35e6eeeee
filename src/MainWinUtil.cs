public class MainWinUtil
{
}
