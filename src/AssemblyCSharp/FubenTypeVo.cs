/*
 * Holds fuben scene state: current and previous scene ids, panel index, exit state and button
 * title.
 */
namespace AssemblyCSharp
{
    public class FubenTypeVo
    {
        public int sceneId = 0;
        public int lastSceneId = 0;
        
        public int showFuBenPanelIndex = 0;
        public int fubenExitState = 2;
        public string btnTitle = LanUtil.getValue(110306);

        public FubenTypeVo()
        {

        }
    }
}
