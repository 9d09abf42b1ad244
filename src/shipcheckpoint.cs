/*
 * Enforces an ordered run through objects named box1, box2 and so on. Touching the next box
 * advances the counter and re-aims the child Look at the following box. Any other trigger contact
 * counts as a loss, and reaching the twelfth box reports a win.
 */
using UnityEngine;

public class shipcheckpoint : MonoBehaviour
{
    int checksToWin = 12;
    public GameObject[] checks = new GameObject[12];
    int nextCheck = 1;
    // Use this for initialization
    void Start()
    {
     
        for (int i = 0; i < (checks.Length);++i )
        checks[i] = GameObject.Find("box" + (i+1));
        transform.GetComponentInChildren<Look>().target = checks[0].transform.position;
        

       
    }
    void Update()
    {
        // Lookups repeat every frame, so boxes no longer in the scene become null entries.
        for (int i = 0; i < (checks.Length); ++i)
            checks[i] = GameObject.Find("box" + (i + 1));
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.name == "box" + nextCheck )
        {
            nextCheck = nextCheck + 1;
            if ((nextCheck-1) < checks.Length)
            transform.GetComponentInChildren<Look>().target = checks[nextCheck-1].transform.position;
            // Winning needs checksToWin (12) checkpoints whatever the length of checks.
            if ((nextCheck - 1) == checksToWin)
            {
                SoundPlayer.PlaySound("win", 1f);
                NGameMenu.Instance.OnWon();
            }
        }
        else
        {
            SoundPlayer.PlaySound("loose", 1f);
            NGameMenu.Instance.OnLost();
            Debug.Log("Error");
        }
        
    }
}
