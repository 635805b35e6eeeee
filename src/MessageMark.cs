using UnityEngine;

/// <summary>
/// Marks a red dot of unread chat messages, so the chat finds its dots by component.
/// </summary>
public class MessageMark : MonoBehaviour
{
}
