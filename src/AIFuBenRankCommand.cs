using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the AI dungeon rank data and reward notifications here. The project holds no
/// proxy and names no message for these requests, so the command has nothing to forward them to.
/// </summary>
public class AIFuBenRankCommand : SimpleCommand
{
}
