// SHELL
public static class EnumCellType
{
}
