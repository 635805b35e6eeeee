using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the team notifications here. The project holds no proxy
/// and names no message for these requests, so the command has nothing to forward them to.
/// </summary>
public class TeamCommand : SimpleCommand
{
}
