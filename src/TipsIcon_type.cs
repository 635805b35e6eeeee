public class TipsIcon_type
{
}
