using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the talisman upgrade notifications here. The project holds no proxy
/// and names no message for these requests, so the command has nothing to forward them to.
/// </summary>
public class TalismanUpgradeCommand : SimpleCommand
{
}
