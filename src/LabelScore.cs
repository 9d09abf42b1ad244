using UnityEngine;

/// <summary>
/// Copies the static Scor string into the label every frame.
/// </summary>
public class LabelScore : MonoBehaviour {

	// Use this for initialization
    public UILabel LabelScor;
    public static string Scor; 
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
        LabelScor.text = Scor;
        Debug.Log(Scor);
	}
}
