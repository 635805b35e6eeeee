// SHELL
public class ItemOne
{
}
