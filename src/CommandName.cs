// SHELL
public static class CommandName
{
}
