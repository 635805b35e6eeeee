using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class WeddingCostItem : MonoBehaviour
{
}
