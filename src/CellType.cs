// SHELL
public static class CellType
{
}
