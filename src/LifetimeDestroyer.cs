using UnityEngine;

/// <summary>
/// Destroys its GameObject once LifeTime seconds of frame time have passed.
/// </summary>
public class LifetimeDestroyer : MonoBehaviour {
	
	public float LifeTime;
	private float timer;
	// Update is called once per frame
	void Update () {
		if (timer > LifeTime) 
		{
			Destroy(gameObject);
		}else
		{
			timer += Time.deltaTime;
		}
	
	}
}
