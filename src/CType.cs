// SHELL
public static class CType
{
}
