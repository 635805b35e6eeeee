// SHELL
using UnityEngine;

public class chatLinkEvent : MonoBehaviour
{
}
