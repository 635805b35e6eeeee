// SHELL
public class FlauntVO
{
}
