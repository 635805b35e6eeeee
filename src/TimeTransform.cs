public class TimeTransform
{
}
