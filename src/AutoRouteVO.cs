/*
 * Holds one route target's scene, thing, exit, skill, action and position.
 */
using UnityEngine;

public class AutoRouteVO
{
    public int sceneId = -1;
    public int thingId = -1;
    public int exitId = -1;
    public int skillId = 0;
    public int action = 0;

    public Vector2 absolute;//绝对最优路线
}
