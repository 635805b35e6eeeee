/// <summary>
/// String category names that ThingData.category takes; SceneEffect passes the category with srcCid
/// to UrlManager.ModelPath to find a model.
/// </summary>
public class AnCategory
{
    public const string NPC = "npc";

    public const string USER = "roles";

    public const string MOUNTS = "mounts";

    public const string MONSTER = "monster";

    //特效
    public const string EFFECT = "effects";

    public const string SCENE_EFFECT = "sceneEffect";

    //采集
    public const string PRODUCE = "produce";

}
