/*
 * Scene data for an exit, adding a sceneId.
 */
namespace AssemblyCSharp
{
    public class ExitData:ScData
    {
        public int sceneId;
    }
}
