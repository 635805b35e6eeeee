// SHELL
public class ItemSix
{
}
