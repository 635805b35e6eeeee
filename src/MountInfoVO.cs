public class MountInfoVO
{
}
