public class MessageMark
{
}
