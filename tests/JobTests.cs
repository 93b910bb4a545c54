/*
 * Tests that feed event lines to the scene Example builds and check the state the scripts keep in
 * PlayerPrefs, PlayerTimer and the scene's objects. Building an Example sends Start to its
 * objects, so a test sets any static value it relies on before construction. GameObject.all, the
 * pending Invoke list and HOTween's tween list are static, so the objects of earlier scenes stay
 * in the engine and each stepped frame still sends them Update.
 */
using UnityEngine;
using Xunit;

// The scripts keep static state (PlayerPrefs, PlayerTimer), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job through the scene as the example builds it, then the rules that the jobs rest on.
/// Each test sets the static state that it relies on.
/// </summary>
public class JobTests
{
    [Fact]
    public void DriveButtonsSetTheAxesAndTheHandBrake()
    {
        Example scene = new Example();
        // Each Handle call also steps one 1/60 s frame, so the value read after it is what the
        // press and one Update left.
        scene.Handle("press acci");
        Assert.Equal(1f, PlayerPrefs.GetFloat("up"));
        scene.Handle("press brk");
        Assert.Equal(-1f, PlayerPrefs.GetFloat("up"));
        // "left" and "right" reach the drive buttons here, because press and release look names up
        // only in driveButtons; the chooser arrows with the same names are reached only by click.
        scene.Handle("press left");
        Assert.Equal(-1f, PlayerPrefs.GetFloat("set"));
        scene.Handle("press right");
        Assert.Equal(1f, PlayerPrefs.GetFloat("set"));
        scene.Handle("press handbrk");
        Assert.True(CarControllerV2.andHandBrake);
        scene.Handle("release handbrk");
        Assert.False(CarControllerV2.andHandBrake);
    }

    [Fact]
    public void ReleasingEitherDriveButtonZeroesItsAxis()
    {
        Example scene = new Example();
        scene.Handle("press acci");
        // The release is sent to the other button of the pair, and the axis is still expected at
        // 0, so a release on either button clears the shared axis.
        scene.Handle("release brk");
        Assert.Equal(0f, PlayerPrefs.GetFloat("up"));
        scene.Handle("press brk");
        scene.Handle("release acci");
        Assert.Equal(0f, PlayerPrefs.GetFloat("up"));
        scene.Handle("press left");
        scene.Handle("release right");
        Assert.Equal(0f, PlayerPrefs.GetFloat("set"));
        scene.Handle("press right");
        scene.Handle("release left");
        Assert.Equal(0f, PlayerPrefs.GetFloat("set"));
    }

    [Fact]
    public void HitsOnWallsAndRivalsFillTheDamageBar()
    {
        // _damage is static and earlier tests raise it, so the test zeroes it before the scene is
        // built.
        PlayerTimer._damage = 0;
        Example scene = new Example();
        UISlider bar = scene.damageBar.GetComponent<UISlider>();
        scene.Handle("hit Boundary");
        Assert.Equal(10, PlayerTimer._damage);
        // The expected values put the bar at damage over 100: 10 gives 0.1 and 20 gives 0.2,
        // compared to four decimals because these are float results.
        Assert.Equal(0.1f, bar.value, 4);
        scene.Handle("hit AICar");
        Assert.Equal(20, PlayerTimer._damage);
        Assert.Equal(0.2f, bar.value, 4);
    }

    [Fact]
    public void OtherTagsAddNoDamageAndTheCounterStopsPast100()
    {
        PlayerTimer._damage = 0;
        Example scene = new Example();
        UISlider bar = scene.damageBar.GetComponent<UISlider>();
        // Handle sets the obstacle's tag to the word it is given, so this hit carries the tag
        // "Start".
        scene.Handle("hit Start");
        Assert.Equal(0, PlayerTimer._damage);
        Assert.Equal(0f, bar.value);
        for (int i = 0; i < 12; i++)
            scene.Handle("hit Boundary");
        // A counter that kept adding 10 would reach 120 after twelve hits; 110 means the hit made
        // at 100 still counts and the later one adds nothing, while the UISlider clamp holds the
        // bar at 1.
        Assert.Equal(110, PlayerTimer._damage);
        Assert.Equal(1f, bar.value);
    }

    [Fact]
    public void ChooserSlidesToTheSecondCarAndPlaysIt()
    {
        Example scene = new Example();
        scene.Handle("click right");
        scene.Handle("wait 0.1");
        Assert.Equal(-4.11f, scene.container.transform.localPosition.x);
        Assert.True(scene.chooserButtons["left"].activeSelf);
        Assert.False(scene.chooserButtons["right"].activeSelf);
        scene.Handle("click Play");
        // Cars are stored counting from 1: the first car gives 1 in the next test and the second
        // gives 2.
        Assert.Equal(2, PlayerPrefs.GetInt("car"));
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void ChooserArrowsHideAtEitherEndAndPlayStoresTheShownCar()
    {
        Example scene = new Example();
        Assert.False(scene.chooserButtons["left"].activeSelf);
        Assert.True(scene.chooserButtons["right"].activeSelf);
        scene.Handle("click back");
        Assert.Equal("menu", Application.loadedLevelName);
        scene.Handle("click right");
        // Both clicks start a tween before either ends; Step applies tweens in the order they were
        // started, so on each frame the later one's value is written last.
        scene.Handle("click left");
        scene.Handle("wait 0.1");
        Assert.Equal(0f, scene.container.transform.localPosition.x);
        Assert.False(scene.chooserButtons["left"].activeSelf);
        Assert.True(scene.chooserButtons["right"].activeSelf);
        scene.Handle("click Play");
        Assert.Equal(1, PlayerPrefs.GetInt("car"));
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingPanelGivesWayToTheOtherUIAfterOneSecond()
    {
        PlayerPrefs.SetInt("loadingF", 0);
        Example scene = new Example();
        // Construction happens at the current clock, so 0.9 s after it the panel still shows and
        // the extra 0.1 s reaches the one-second mark.
        scene.Handle("wait 0.9");
        Assert.True(scene.loading.activeSelf);
        Assert.False(scene.otherUI.activeSelf);
        scene.Handle("wait 0.1");
        Assert.False(scene.loading.activeSelf);
        Assert.True(scene.otherUI.activeSelf);
    }

    [Fact]
    public void LoadingFlagSkipsTheDelayOnceAndIsCleared()
    {
        // With the flag at 1 the swap is expected at construction with no frame stepped, and the
        // flag is expected back at 0, so the next scene waits again.
        PlayerPrefs.SetInt("loadingF", 1);
        Example skipped = new Example();
        Assert.False(skipped.loading.activeSelf);
        Assert.True(skipped.otherUI.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("loadingF"));
        Example next = new Example();
        Assert.True(next.loading.activeSelf);
        Assert.False(next.otherUI.activeSelf);
    }

    [Fact]
    public void FourCrossingsShowFirstToFourthAndThePlayersNextCrossingShowsFirst()
    {
        Example scene = new Example();
        string[] colliders = { "PlayerCollider", "car1Collider", "car2Collider", "car3Collider" };
        for (int i = 0; i < colliders.Length; i++)
        {
            scene.Handle("cross " + colliders[i]);
            // Each crossing hands out the next rank, so collider i shows i + 1.
            Assert.Equal((i + 1).ToString(), scene.posLabels[i].text);
        }
        Assert.Equal(new[] { "1", "2", "3", "4" }, System.Array.ConvertAll(scene.posLabels, label => label.text));
        scene.Handle("cross PlayerCollider");
        Assert.Equal("1", scene.posLabels[0].text);
    }

    [Fact]
    public void ARankedCarRanksTheOthersBehindTheOneThatLeadsThem()
    {
        // Start zeroes each instance's counters and an instance raises only its own, so the test
        // sets them: the crossing car and the next one in the list have crossed once before.
        string[] colliders = { "PlayerCollider", "car1Collider", "car2Collider", "car3Collider" };
        string[] expected = { "1,2,4,3", "3,1,2,4", "3,4,1,2", "2,4,3,1" };
        for (int i = 0; i < colliders.Length; i++)
        {
            Example scene = new Example();
            MyCurrentPos pos = scene.colliders[colliders[i]].GetComponent<MyCurrentPos>();
            int[] counters = new int[4];
            // For i = 1 the counters are 0, 1, 1, 0, and the expected labels are "3,1,2,4": car1
            // first, car2 second, the player third and car3 fourth.
            counters[i] = counters[(i + 1) % 4] = 1;
            pos.wavePointCounterPlayer = counters[0];
            pos.wavePointCounterBot1 = counters[1];
            pos.wavePointCounterBot2 = counters[2];
            pos.wavePointCounterBot3 = counters[3];
            scene.Handle("cross " + colliders[i]);
            Assert.Equal(expected[i], string.Join(",", System.Array.ConvertAll(scene.posLabels, label => label.text)));
        }
    }
}
