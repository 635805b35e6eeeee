using PureMVC.Patterns;

/// <summary>
/// AppFacade maps the setting, announcement and hooking notifications here. The project holds no
/// proxy and names no message for these requests, so the command has nothing to forward them to.
/// </summary>
public class SettingCommand : SimpleCommand
{
}
