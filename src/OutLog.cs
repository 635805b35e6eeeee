public class OutLog
{
}
