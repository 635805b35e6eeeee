using UnityEngine;

/// <summary>
/// Private chat area of the chat window: the chat lines are copies of GoTemplate (a hidden line
/// label) laid in DragPanel, the clipped panel that scrolls them.
/// </summary>
public class UnifChatContainer : MonoBehaviour
{
	public Transform GoTemplate;
	public GameObject DragPanel;
}
