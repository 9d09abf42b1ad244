using UnityEngine;

/// <summary>
/// Spins about RotateVector at Speed degrees per second, around either the renderer bounds centre
/// or the pivot.
/// </summary>
public class RotatorScript : MonoBehaviour
{

    public float Speed = 1;
    public bool BoundsCenterMode;
    public Vector3 RotateVector = new Vector3(0, 1, 0);

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	    if(BoundsCenterMode)
            transform.RotateAround(renderer.bounds.center, RotateVector, (Speed * Time.deltaTime));
        else transform.RotateAround(transform.position, RotateVector, (Speed * Time.deltaTime));

	}
}
