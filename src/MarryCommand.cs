using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the marriage notifications here. The project names no reply for these
/// requests, so the command forwards none of them; MarryProxy only takes the wedding push.
/// </summary>
public class MarryCommand : SimpleCommand
{
}
