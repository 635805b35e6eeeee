public class NearPlayerPlayer
{
}
