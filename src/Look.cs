/*
 * Turns this object each frame to face a world position that other code sets.
 */
using UnityEngine;

public class Look : MonoBehaviour
{
    public Vector3 target;
    void Update()
    {
        transform.LookAt(target);
    }
}
