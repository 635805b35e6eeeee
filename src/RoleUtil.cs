public class RoleUtil
{
}
