// SHELL
namespace ty.game.events
{
	public class EventDispatcher
	{
	}
}
