/*
 * A plain thing player that only takes frameScript off the default frame timer when built.
 */
namespace AssemblyCSharp
{
    public class ToolPlayer : ThingPlayer
    {
        public ToolPlayer()
        {
            FrameTimerManager.getInstance("default").remove(frameScript);
        }
    }
}
