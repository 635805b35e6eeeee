// SHELL
public static class DragonRoadUtil
{
}
