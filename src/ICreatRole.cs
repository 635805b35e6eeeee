/// <summary>
/// Callbacks for role creation outcomes: success, a creation error or a connection error.
/// </summary>
internal interface ICreatRole
{
    void onRoleCreateSuccess();
    void onRoleCreateError();
    void onConnectionError();
}
