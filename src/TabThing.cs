public class TabThing
{
}
