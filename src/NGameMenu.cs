using UnityEngine;

/// <summary>
/// The scene's menu: Instance is set on Awake; State tells whether the level is played, won or lost.
/// </summary>
public class NGameMenu : MonoBehaviour
{
    public enum NGameMenuState { Playing, Win, Lost }

    public static NGameMenu Instance;
    public NGameMenuState State;

    void Awake()
    {
        Instance = this;
    }

    public void OnWon()
    {
        State = NGameMenuState.Win;
    }

    public void OnLost()
    {
        State = NGameMenuState.Lost;
    }
}
