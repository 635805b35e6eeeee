/// <summary>
/// SDK message kinds, from a notification and a net state change through to a user change.
/// </summary>
public enum SDKMessageType
{
	ON_NOTIFICATION,
	ON_CHANGE_NET_STATE,
	ON_LOGIN,
	ON_GET_PHONE_INFO,
	ON_LOGOUT,
	ON_CLICK_RETRY,
	ON_CHANGE_USER
}
