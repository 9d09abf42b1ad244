/*
 * Counts the objects carrying ObjectTag once at start, then destroys each one that collides with
 * this object and can spawn an effect where it was. Once the collected count reaches that total,
 * it asks the shared game menu to register a win.
 */
using UnityEngine;

public class Collectioner : MonoBehaviour {

	public GameObject Explosion;
	public string ObjectTag;
    public bool ShowInfo;

    public int TotalCount;
    public int CurrentCount;

    public UILabel LabelScore;
    // Use this for initialization
    void Start () {
        // The total is fixed here, so tagged objects spawned later are not counted. With no tagged
        // objects the win check in Update passes on the first frame.
        TotalCount = GameObject.FindGameObjectsWithTag(ObjectTag).Length;
    }
    void Update()
    {
        if (ShowInfo)
        {
            LabelScore.text = CurrentCount + "/" + TotalCount;
            Debug.Log(CurrentCount + "/" + TotalCount);
        }

        if (CurrentCount >= TotalCount)
            if (NGameMenu.Instance.State != NGameMenu.NGameMenuState.Win)
                NGameMenu.Instance.OnWon();
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == ObjectTag)
        {
            if (Explosion != null)
                Instantiate(Explosion,other.transform.position,other.transform.rotation);
            CurrentCount++;
            Destroy(other.gameObject);
        }
        
    }
}
