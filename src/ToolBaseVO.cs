public class ToolBaseVO
{
}
