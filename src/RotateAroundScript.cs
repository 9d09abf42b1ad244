using UnityEngine;

/// <summary>
/// Orbits RotatePoint about RotateVector at Speed degrees per second.
/// </summary>
public class RotateAroundScript : MonoBehaviour {

    public Transform RotatePoint;
    public float Speed = 1;
    public Vector3 RotateVector = new Vector3(0, 1, 0);
    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        transform.RotateAround(RotatePoint.position, RotateVector, (Speed * Time.deltaTime));
	}
}
