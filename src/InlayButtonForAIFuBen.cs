// SHELL
using UnityEngine;

public class InlayButtonForAIFuBen : MonoBehaviour
{
}
