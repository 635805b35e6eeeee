using UnityEngine;

/// <summary>
/// Marks the private chat tab, so the chat finds it by component.
/// </summary>
public class PrivateChatTabPre : MonoBehaviour
{
}
