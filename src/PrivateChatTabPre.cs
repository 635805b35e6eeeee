public class PrivateChatTabPre
{
}
