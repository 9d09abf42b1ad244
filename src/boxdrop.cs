/*
 * A pickup: when the player's collider enters its trigger, it increments the stored "CountB"
 * value, plays a sound and removes itself.
 */
using UnityEngine;

public class boxdrop : MonoBehaviour
{
    public int box;
    void Update()
    {
        box = PlayerPrefs.GetInt("CountB");

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("Player"))
        {
            box = box + 1;
            PlayerPrefs.SetInt("CountB", box);
            SoundPlayer.PlaySound("bonus1", 1f);
            Destroy(gameObject);
        }
    }
}
