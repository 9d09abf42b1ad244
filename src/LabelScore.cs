using UnityEngine;

/// <summary>
/// Copies the static Score string into the label every frame.
/// </summary>
public class LabelScore : MonoBehaviour {

	// Use this for initialization
    public UILabel LabelScor;
    public static string Score; 
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
        LabelScor.text = Score;
        Debug.Log(Score);
	}
}
