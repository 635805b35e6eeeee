/*
 * Reapplies a fixed 180-degree Z world rotation after every frame's updates.
 */
using UnityEngine;

public class AdjustDirection : MonoBehaviour {

    private Transform t;

    void Start()
    {
        t = transform;
    }


    void LateUpdate()
    {
        t.eulerAngles = new Vector3(0, 0, 180);
    }
}
