public class MyUISettings
{
}
