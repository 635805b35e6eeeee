// SHELL
public static class EatUtil
{
}
