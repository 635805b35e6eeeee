using UnityEngine;
using AssemblyCSharp;
using PCustomDataType;


/// <summary>
/// Empty behaviour with no members.
/// </summary>
public class FactionSiegeStroePanel : MonoBehaviour {

}
