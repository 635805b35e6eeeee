// SHELL
public class ItemFive
{
}
