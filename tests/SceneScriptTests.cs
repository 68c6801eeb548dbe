/*
 * Tests scene MonoBehaviours one at a time. Each test builds GameObjects, attaches the script
 * under test, and advances the frame loop with StandIn.Frame, Frames or Run. It then checks
 * positions, label text, colours, texture settings or whether an object is active. Near compares
 * vectors by distance, so small float drift in laid-out or moved positions does not fail a check.
 * The expected numbers encode each script's layout and timing rules, such as arc angles, countdown
 * ticks, fade timing and tile spacing.
 */
using System.Collections.Generic;
using System.Linq;
using Bow.Util;
using LuaFramework;
using UnityEngine;
using Xunit;

public class SceneScriptTests : Fixture
{
    /// <summary>
    /// Creates a new object under parent; used for layout children and scroll content.
    /// </summary>
    static GameObject Child(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// Passes when the two vectors are closer than tolerance, 0.01 by default. The message shows
    /// both vectors.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + ", got " + actual);
    }

    [Fact]
    public void RoundTableLaysActiveChildrenOnTheArc()
    {
        RoundTable table = new GameObject("Table").AddComponent<RoundTable>();
        // Going by the expected positions below, a_radius scales x and b_radius scales y of the
        // ellipse.
        table.a_radius = 10;
        table.b_radius = 5;
        table.maxAngle = 90;
        List<Transform> children = Enumerable.Range(0, 4).Select(i => Child(table.transform, "C" + i).transform).ToList();
        GameObject hidden = Child(table.transform, "Hidden");
        hidden.transform.localPosition = new Vector3(1, 2, 3);
        hidden.SetActive(false);
        StandIn.Frame();

        // Four active children spread over a maxAngle of 90 are 30° apart, from -45 to 45. For
        // example, -15° gives (cos·10, sin·5) ≈ (9.66, -1.29).
        float[] angles = { -45, -15, 15, 45 };
        for (int i = 0; i < 4; i++)
        {
            Near(new Vector3(Mathf.Cos(angles[i] * Mathf.Deg2Rad) * 10, Mathf.Sin(angles[i] * Mathf.Deg2Rad) * 5, 0), children[i].localPosition);
        }
        // The inactive child keeps its own position, so only active children are laid out.
        Near(new Vector3(1, 2, 3), hidden.transform.localPosition);
        // The table disables itself after laying out once.
        Assert.False(table.enabled);

        // RemoveChild lays out the remaining three straight away, 45° apart at -45, 0 and 45, so
        // children[2] sits at (10, 0, 0).
        Assert.True(table.RemoveChild(children[0]));
        Near(new Vector3(Mathf.Cos(-45 * Mathf.Deg2Rad) * 10, Mathf.Sin(-45 * Mathf.Deg2Rad) * 5, 0), children[1].localPosition);
        Near(new Vector3(10, 0, 0), children[2].localPosition);

        // The expected positions fit four children 90° apart starting at -180°. So children[0] is
        // laid out again here, and a full turn is split into equal steps that do not repeat the
        // end point.
        table.maxAngle = 360;
        table.repositionNow = true;
        StandIn.Frame();
        Near(new Vector3(-10, 0, 0), children[0].localPosition);
        Near(new Vector3(0, -5, 0), children[1].localPosition);
        Near(new Vector3(0, 5, 0), children[3].localPosition);
    }

    /// <summary>
    /// Each format shows 2 remaining after the first tick and zeros when the countdown has
    /// finished.
    /// </summary>
    [Theory]
    [InlineData(TimeType.Seconds, "2", "0")]
    [InlineData(TimeType.MiniteSeconds, "00:02", "00:00")]
    [InlineData(TimeType.HourMiniteSeconds, "00:00:02", "00:00:00")]
    public void CountDownTicksOnceASecondThenStops(TimeType type, string first, string last)
    {
        GameObject go = new GameObject("CountDown");
        CountDownScript countDown = go.AddComponent<CountDownScript>();
        countDown.m_timeLabel = go.AddComponent<UILabel>();
        countDown.m_timeType = type;
        int ticks = 0;
        countDown.PerCallBack = () => ticks++;

        // Starts a three-second countdown. No tick comes before a full second has passed.
        countDown.SetTotalTime(3, true);
        StandIn.Run(0.9f);
        Assert.Equal(0, ticks);
        StandIn.Run(0.2f);
        Assert.Equal(first, countDown.m_timeLabel.text);
        // With false, the running countdown is kept: TotalTime stays at 2 rather than becoming 10.
        countDown.SetTotalTime(10, false);
        Assert.Equal(2, countDown.TotalTime);
        StandIn.Run(2f);
        Assert.Equal(last, countDown.m_timeLabel.text);
        // Three ticks bring the count to zero. After that, the repeating StartCountDown invoke is
        // cancelled and no more ticks come.
        Assert.Equal(3, ticks);
        StandIn.Run(3f);
        Assert.Equal(3, ticks);
        Assert.False(countDown.IsInvoking("StartCountDown"));

        // Starting again with true after the end ticks once more a second later.
        countDown.SetTotalTime(2, true);
        StandIn.Run(1.1f);
        Assert.Equal(4, ticks);
    }

    [Fact]
    public void FadeMovieFadesInThenOutTwoSecondsLater()
    {
        GameObject go = new GameObject("Fade");
        FadeMovieScript fade = go.AddComponent<FadeMovieScript>();
        SpriteRenderer sprite = new GameObject("Sprite").AddComponent<SpriteRenderer>();
        fade.FadeTargets = new Dictionary<int, SpriteRenderer> { { 0, sprite } };
        // Nothing fades before FadeIn is called, so alpha stays at 1.
        StandIn.Frames(5);
        Assert.Equal(1f, sprite.color.a);

        fade.FadeIn(1f);
        // Halfway through the one-second fade-in, alpha is about 0.5; after the other half it is
        // about 1.
        StandIn.Frames(25);
        Assert.InRange(sprite.color.a, 0.49f, 0.51f);
        StandIn.Frames(25);
        Assert.InRange(sprite.color.a, 0.99f, 1.01f);
        // Alpha stays full for another 1.9 seconds and has fallen to 0 by 1.2 seconds later.
        StandIn.Run(1.9f);
        Assert.InRange(sprite.color.a, 0.99f, 1.01f);
        StandIn.Run(1.2f);
        Assert.InRange(sprite.color.a, -0.01f, 0.01f);
    }

    [Fact]
    public void FarmerWalksLeftAndTurnsBackAtMinusThree()
    {
        GameObject farmer = new GameObject("Farmer");
        farmer.AddComponent<FarmerScript>();
        // The farmer moves left about 0.01 per frame, at z -1: near x -1 after 100 frames, at -3
        // after 300, and back at -2 after 100 more.
        StandIn.Frames(100);
        Near(new Vector3(-1.01f, 0, -1), farmer.transform.position, 0.02f);
        StandIn.Frames(200);
        Assert.InRange(farmer.transform.position.x, -3.02f, -2.98f);
        StandIn.Frames(100);
        Assert.InRange(farmer.transform.position.x, -2.03f, -1.97f);
    }

    [Fact]
    public void ArrowAndMapTexturesFollowTheirCountsAndTheArrowScrolls()
    {
        GameObject arrow = new GameObject("Arrow");
        Renderer renderer = arrow.AddComponent<Renderer>();
        MarchArrowScript march = arrow.AddComponent<MarchArrowScript>();
        march.countX = 2;
        march.countY = 3;
        StandIn.Frames(10);
        // The texture scale follows countX and countY. After ten frames the y offset has scrolled
        // to about -0.5.
        Assert.Equal(new Vector2(2, 3), renderer.material.GetTextureScale("_MainTex"));
        Assert.InRange(renderer.material.GetTextureOffset("_MainTex").y, -0.51f, -0.49f);

        GameObject map = new GameObject("Map");
        Renderer mapRenderer = map.AddComponent<Renderer>();
        ServerListMapScript mapScript = map.AddComponent<ServerListMapScript>();
        mapScript.countX = 4;
        // SetTextureScale applies countX and leaves the y scale at 1.
        mapScript.SetTextureScale();
        Assert.Equal(new Vector2(4, 1), mapRenderer.material.GetTextureScale("_MainTex"));
    }

    [Fact]
    public void NewbieFightPointAddsADotEveryPointSevenSecondsAndClears()
    {
        GameObject go = new GameObject("Point");
        UILabel label = go.AddComponent<UILabel>();
        go.AddComponent<NewbieFightPointScript>();
        // Dots appear every 0.7 s: one by 1.0 s and two by 1.5 s. By 5.3 s the label is expected
        // to have been cleared.
        StandIn.Run(1.0f);
        Assert.Equal(".", label.text);
        StandIn.Run(0.5f);
        Assert.Equal("..", label.text);
        StandIn.Run(3.8f);
        Assert.Equal("", label.text);
    }

    [Fact]
    public void ConditionScrollViewSpringsBackOnlyWhenTheContentFits()
    {
        GameObject go = new GameObject("Scroll");
        // A 400 × 300 clip region with one small widget means the content fits the view at first.
        go.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 400, 300);
        UIScrollView scroll = go.AddComponent<UIScrollView>();
        scroll.movement = UIScrollView.Movement.Vertical;
        ConditionScrollView condition = go.AddComponent<ConditionScrollView>();
        UIWidget item = Child(go.transform, "Item").AddComponent<UIWidget>();
        StandIn.Frame();

        StandIn.Press(go, true);
        // Movement is vertical, so the x part of the drag is ignored and only y moves, by -50.
        StandIn.Drag(go, new Vector2(20, -50));
        StandIn.Frame();
        Near(new Vector3(0, -50, 0), go.transform.localPosition);
        StandIn.Frame();
        StandIn.Press(go, false);
        // On release, with content that fits, a SpringPanel of strength 8 pulls the view back to
        // zero within two seconds.
        Assert.Equal(8f, go.GetComponent<SpringPanel>().strength);
        StandIn.Run(2f);
        Near(Vector3.zero, go.transform.localPosition);

        go.transform.localPosition = new Vector3(0, 30, 0);
        // ResetStartPos takes the current y of 30 as the point to spring back to, instead of zero.
        condition.ResetStartPos();
        StandIn.Press(go, true);
        StandIn.Drag(go, new Vector2(0, 40));
        StandIn.Press(go, false);
        StandIn.Run(2f);
        Near(new Vector3(0, 30, 0), go.transform.localPosition);

        // A 2000-high item no longer fits. The drag keeps its momentum, gliding past 70 (30 + 40)
        // and then more than 100 further, and the spring stays disabled.
        item.height = 2000;
        StandIn.Press(go, true);
        StandIn.Drag(go, new Vector2(0, 40));
        StandIn.Press(go, false);
        StandIn.Frame();
        float gliding = go.transform.localPosition.y;
        StandIn.Run(2f);
        Assert.True(gliding > 70 && go.transform.localPosition.y > gliding + 100, gliding + " then " + go.transform.localPosition.y);
        Assert.False(go.GetComponent<SpringPanel>().enabled);
    }

    [Fact]
    public void SwitchCloudOpensThenHidesAndOtherTagsShowIt()
    {
        GameObject cloud = new GameObject("Cloud");
        Animator animator = cloud.AddComponent<Animator>();
        SwitchCloudScript script = cloud.AddComponent<SwitchCloudScript>();
        StandIn.Frame();
        // Loading another scene does not destroy the cloud; the check uses Unity's test for
        // destroyed objects.
        Application.LoadLevel("WorldScene");
        Assert.True(cloud);

        // Open plays its animator state, keeps the cloud shown for about a second, and has hidden
        // it by 1.1 s.
        script.Play(CloudTag.Open);
        Assert.Equal("Open", StandIn.PlayedState(animator));
        StandIn.Run(0.9f);
        Assert.True(cloud.activeSelf);
        StandIn.Run(0.2f);
        Assert.False(cloud.activeSelf);

        // Another tag, here Close, shows the cloud again at once and plays its own state.
        script.Play(CloudTag.Close);
        Assert.True(cloud.activeSelf);
        Assert.Equal("Close", StandIn.PlayedState(animator));
    }

    [Fact]
    public void CreateWorldMapTextPlacesTenThousandTilesOnTheDiamond()
    {
        Transform plots = new GameObject("SpecialPlots").transform;
        new GameObject("Map").AddComponent<CreateWorldMapText>().SpecialPlots = plots;
        StandIn.Frame();

        // The 10000 tiles form a 100 × 100 diamond. Index 1 is one step of (-7, 3.5) and index 100
        // one step of (7, 3.5), so index 9999 is 99 steps of each: (0, 693).
        Assert.Equal(10000, plots.childCount);
        Near(Vector3.zero, plots.GetChild(0).position);
        Near(new Vector3(-7, 3.5f, 0), plots.GetChild(1).position);
        Near(new Vector3(7, 3.5f, 0), plots.GetChild(100).position);
        Near(new Vector3(0, 693, 0), plots.GetChild(9999).position, 0.1f);
        HashSet<string> names = new HashSet<string>(Enumerable.Range(0, 10000).Select(i => plots.GetChild(i).name));
        // Range(2, 9) covers WorldMap_2 through WorldMap_10, and each of these must be used by at
        // least one tile.
        Assert.Subset(new HashSet<string>(Enumerable.Range(2, 9).Select(i => "WorldMap_" + i)), names);
        // Each tile is named after the sprite it shows.
        Assert.All(Enumerable.Range(0, 10000), i => Assert.Equal(plots.GetChild(i).name, plots.GetChild(i).GetComponent<SpriteRenderer>().sprite.name));
    }
}
