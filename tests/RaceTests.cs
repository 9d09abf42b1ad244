using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
    readonly AudioSource sound;
    readonly GameObject ship;

    /// <summary>The level's menu, sound player with its clips, and the player's ship.</summary>
    public RaceTests()
    {
        new GameObject("menu").AddComponent<NGameMenu>();
        var sounds = new GameObject("sounds").AddComponent<SoundPlayer>();
        sounds.Clips = new[] { new AudioClip("bonus1"), new AudioClip("win"), new AudioClip("loose") };
        sound = sounds.GetComponent<AudioSource>();
        ship = new GameObject("ship") { tag = "Player" };
    }

    /// <summary>The ship with its checkpoint script and arrow; box1..box12 zigzag ahead of it.</summary>
    (Transform arrow, Collider[] boxes) Checkpoints()
    {
        var arrow = new GameObject("arrow");
        arrow.transform.parent = ship.transform;
        arrow.AddComponent<Look>();
        ship.AddComponent<shipcheckpoint>();
        Collider[] boxes = Enumerable.Range(1, 12).Select(i =>
        {
            var box = new GameObject("box" + i);
            box.transform.position = new Vector3(10 * (i % 2), 0, 10 * i);
            return box.AddComponent<Collider>();
        }).ToArray();
        Frames(1);
        return (arrow.transform, boxes);
    }

    [Fact]
    public void BoxesTouchedInOrderWin()
    {
        var (arrow, boxes) = Checkpoints();
        Near(new Vector3(10, 0, 10).normalized, arrow.forward);
        for (int i = 0; i < 12; i++)
        {
            ship.SendMessage("OnTriggerEnter", boxes[i]);
            Frames(1);
            if (i == 0)
                Near(new Vector3(0, 0, 1), arrow.forward);
            Assert.Equal(i < 11 ? NGameMenu.NGameMenuState.Playing : NGameMenu.NGameMenuState.Win, NGameMenu.Instance.State);
        }
        Assert.Equal("win", sound.clip.name);
    }

    [Fact]
    public void WrongBoxLoses()
    {
        var (_, boxes) = Checkpoints();
        ship.SendMessage("OnTriggerEnter", boxes[1]);
        Assert.Equal(NGameMenu.NGameMenuState.Lost, NGameMenu.Instance.State);
        Assert.Equal("loose", sound.clip.name);
    }

    [Fact]
    public void PlayerTakesBox()
    {
        Collider shipCollider = ship.AddComponent<Collider>();
        new GameObject("box1").AddComponent<boxdrop>();
        Frames(1);
        GameObject.Find("box1").SendMessage("OnTriggerEnter", shipCollider);
        Assert.Equal(1, PlayerPrefs.GetInt("CountB"));
        Assert.Equal("bonus1", sound.clip.name);
        Assert.Null(GameObject.Find("box1"));
    }

    [Fact]
    public void ScoreLabelShowsCountB()
    {
        var score = new GameObject("score").AddComponent<count>();
        score.Score = score.gameObject.AddComponent<UILabel>();
        PlayerPrefs.SetInt("CountB", 3);
        Frames(1);
        Assert.Equal("Score: 3", score.Score.text);
    }

    [Fact]
    public void TimerCountsDownGainsTimeOncePerBoxThenLoses()
    {
        var timer = new GameObject("timer").AddComponent<Timesc>();
        UILabel label = timer.TimerCount = timer.gameObject.AddComponent<UILabel>();
        timer.gameTime = 2;
        timer.plusend = 3;
        Frames(1, 0.5f);
        Assert.Equal("Time: 2", label.text);
        PlayerPrefs.SetInt("CountB", 1);
        Frames(2, 0.5f);
        Assert.Equal("Time: 4", label.text);
        Frames(7, 0.5f);
        Assert.Equal("Time: 0", label.text);
        Assert.Equal(NGameMenu.NGameMenuState.Playing, NGameMenu.Instance.State);
        Frames(1, 0.5f);
        Assert.Equal("Time LOST!!", label.text);
        Assert.Equal("loose", sound.clip.name);
        Assert.Equal(NGameMenu.NGameMenuState.Lost, NGameMenu.Instance.State);
        SoundPlayer.PlaySound("bonus1", 1f);
        Frames(1, 0.5f);
        Assert.Equal("bonus1", sound.clip.name);
    }

    [Fact]
    public void MenuIsTheScenesAndTakesTheOutcome()
    {
        NGameMenu menu = GameObject.Find("menu").GetComponent<NGameMenu>();
        Assert.Same(menu, NGameMenu.Instance);
        menu.OnWon();
        Assert.Equal(NGameMenu.NGameMenuState.Win, menu.State);
        menu.OnLost();
        Assert.Equal(NGameMenu.NGameMenuState.Lost, menu.State);
    }

    [Fact]
    public void SoundPlaysTheNamedClip()
    {
        SoundPlayer.PlaySound("win", 0.5f);
        Assert.Equal("win", sound.clip.name);
        Assert.Equal(0.5f, sound.volume);
        Assert.True(sound.isPlaying);
    }
}
