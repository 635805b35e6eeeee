/*
 * An empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;
using AssemblyCSharp;


public class FactionSiegeStroePanel : MonoBehaviour {

}
