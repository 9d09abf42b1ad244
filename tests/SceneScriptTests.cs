using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneScriptTests : SceneTest
{
    [Fact]
    public void CollectorCountsTaggedHitsAndWinsWhenAllAreTaken()
    {
        new GameObject("menu").AddComponent<NGameMenu>();
        var collector = new GameObject("collector").AddComponent<Collectioner>();
        collector.ObjectTag = "Coin";
        collector.ShowInfo = true;
        UILabel label = collector.LabelScore = collector.gameObject.AddComponent<UILabel>();
        collector.Explosion = new GameObject("boom");
        var first = new GameObject("coin") { tag = "Coin" };
        first.transform.position = new Vector3(3, 0, 0);
        var second = new GameObject("coin") { tag = "Coin" };
        Frames(1);
        Assert.Equal("0/2", label.text);

        collector.gameObject.SendMessage("OnCollisionEnter", new Collision(first));
        Frames(1);
        Assert.Equal("1/2", label.text);
        Assert.Equal(new[] { second }, GameObject.FindGameObjectsWithTag("Coin"));
        Assert.Equal(first.transform.position, GameObject.Find("boom(Clone)").transform.position);
        Assert.Equal(NGameMenu.NGameMenuState.Playing, NGameMenu.Instance.State);

        collector.gameObject.SendMessage("OnCollisionEnter", new Collision(second));
        Frames(1);
        Assert.Equal(NGameMenu.NGameMenuState.Win, NGameMenu.Instance.State);
    }

    [Fact]
    public void LabelShowsScore()
    {
        var score = new GameObject("score").AddComponent<LabelScore>();
        score.LabelScor = score.gameObject.AddComponent<UILabel>();
        LabelScore.Score = "7";
        Frames(1);
        Assert.Equal("7", score.LabelScor.text);
    }

    [Fact]
    public void DestroyedOnlyOnceLifeTimeHasPassed()
    {
        new GameObject("spark").AddComponent<LifetimeDestroyer>().LifeTime = 1;
        Frames(5, 0.25f);
        Assert.NotNull(GameObject.Find("spark"));
        Frames(1, 0.25f);
        Assert.Null(GameObject.Find("spark"));
    }

    [Fact]
    public void LookFacesTarget()
    {
        var look = new GameObject("arrow").AddComponent<Look>();
        look.target = new Vector3(10, 0, 0);
        Frames(1);
        Near(new Vector3(1, 0, 0), look.transform.forward);
    }

    [Fact]
    public void RandomPicksComeFromTheCollection()
    {
        var objects = new[] { new GameObject("a"), new GameObject("b") };
        var factory = new RandomFactory { Objects = objects };
        Assert.Same(objects[1], factory.Get(1));
        Assert.Null(factory.Get(2));
        Assert.Null(factory.Get(-1));
        Assert.Contains(factory.GetRandom(), objects);
        Assert.Contains(objects.Rnd(), objects);
        Assert.Contains(new List<GameObject>(objects).Rnd(), objects);
    }

    [Fact]
    public void OrbitsAndSpinsAtSpeedDegreesASecond()
    {
        var orbit = new GameObject("moon").AddComponent<RotateAroundScript>();
        orbit.transform.position = new Vector3(1, 0, 0);
        orbit.RotatePoint = new GameObject("planet").transform;
        orbit.Speed = 90;
        var spin = new GameObject("wheel").AddComponent<RotatorScript>();
        spin.Speed = 90;
        var boundsSpin = new GameObject("crate").AddComponent<RotatorScript>();
        boundsSpin.gameObject.AddComponent<Renderer>().bounds.center = new Vector3(1, 0, 0);
        boundsSpin.BoundsCenterMode = true;
        boundsSpin.Speed = 180;
        Frames(2, 0.5f);
        Near(new Vector3(0, 0, -1), orbit.transform.position);
        Near(Vector3.zero, spin.transform.position);
        Near(new Vector3(1, 0, 0), spin.transform.forward);
        Near(new Vector3(2, 0, 0), boundsSpin.transform.position);
    }

    [Fact]
    public void WaterTextureScrollsEachStep()
    {
        var water = new GameObject("water");
        Material material = water.AddComponent<Renderer>().material;
        water.AddComponent<WaterSimpleScript>().offestValue = new Vector2(0.1f, 0.2f);
        Frames(3);
        Assert.Equal(0.3f, material.mainTextureOffset.x, 4);
        Assert.Equal(0.6f, material.mainTextureOffset.y, 4);
    }

    [Fact]
    public void ArcPreviewFollowsTheTargetAndHides()
    {
        var sphere = new GameObject("sphere") { tag = "Preview" };
        var mover = new GameObject("mover").AddComponent<SplineMove>();
        mover.target = new GameObject("target").transform;
        mover.target.position = new Vector3(10, 0, 0);
        mover.spherePrefab = sphere;
        mover.SpheresCount = 4;
        mover.displayPreview = true;
        Frames(1);
        mover.target.position = new Vector3(0, 0, 10);
        Frames(1);
        Near(Vector3.zero, mover.curve.GetPoint(0));
        Near(new Vector3(0, 2.5f, 5), mover.curve.GetPoint(0.5f));
        Near(new Vector3(0, 0, 10), mover.curve.GetPoint(1));
        GameObject[] spheres = GameObject.FindGameObjectsWithTag("Preview").Where(s => s != sphere).ToArray();
        Assert.Equal(4, spheres.Length);
        Near(mover.curve.GetPoint(0.5f), spheres[2].transform.position);

        mover.HidePreview();
        Assert.All(spheres, s => Near(new Vector3(-9999, -9999, -9999), s.transform.position));
        mover.ShowPreview();
        Frames(1);
        Near(mover.curve.GetPoint(0.5f), spheres[2].transform.position);
    }
}
