/*
 * Runs a level countdown on a label and extends it by plusend seconds whenever the stored "CountB"
 * value rises. When time runs out it reports a loss through the shared menu.
 */
using UnityEngine;

public class Timesc : MonoBehaviour
{
    float TimeInt;
    string TimeText = string.Empty;
    public float gameTime = 20f;
    public float plusend = 13f;
    float endTimePoint;
    private int LastPrefs;
    public UILabel TimerCount;

    void Start()
    {

        // Clearing prefs makes GetInt return its default of 0 for "CountB", so LastPrefs starts at
        // 0.
        PlayerPrefs.DeleteAll();

        // compute final time point
        endTimePoint = Time.time + gameTime;

        LastPrefs = PlayerPrefs.GetInt("CountB");
    }

    void Update()
    {
        if (LastPrefs < PlayerPrefs.GetInt("CountB"))
        {
            // Each frame adds at most one extension, even if CountB rose by more than one.
            endTimePoint = endTimePoint + plusend;
            LastPrefs = PlayerPrefs.GetInt("CountB");
        }



        if (endTimePoint > Time.time)
        {
            // compute remaining time
            TimeInt = Mathf.Floor(endTimePoint - Time.time);
            TimeText = TimeInt.ToString();
            TimerCount.text = "Time: " + TimeText;
        }
        else
        {
            // Runs once: the countdown disables itself after the loss.
            TimerCount.text = "Time LOST!!";
            PlayerPrefs.DeleteAll();
            SoundPlayer.PlaySound("loose", 1f);
            NGameMenu.Instance.OnLost();
            enabled = false;
        }
    }
}
