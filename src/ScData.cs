/*
 * Scene data adding end coordinates and a radius to ThingData.
 */
using AssemblyCSharp;

public class ScData : ThingData
{
    public int endX;
    public int endY;
    public int radius;
}
