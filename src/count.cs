/*
 * Shows the stored "CountB" value as the score text, rereading it each frame.
 */
using UnityEngine;

public class count : MonoBehaviour
{
    public GUIText BoxCount;

    public int BoxInt;
    public string BoxText = string.Empty;
    public UILabel Score;

    void Update()
    {

        BoxInt = PlayerPrefs.GetInt("CountB");
        BoxText = BoxInt.ToString();
        Score.text = "Score: " + BoxText;

    }
}
