public class UIEvent
{
}
