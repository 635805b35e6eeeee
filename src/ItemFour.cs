// SHELL
public class ItemFour
{
}
