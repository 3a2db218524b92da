/*
 * Tests frame animation, per-frame trigger, canvas-depth and grid-scaling components by building
 * objects in code, advancing simulated time with PlayMode.Step, and checking what each component
 * leaves visible. Most animation tests go through Anim, which stores the created Image and sprite
 * list in fields. Frames then maps the image's overrideSprite back to a frame index. mReleased
 * counts release callbacks. Anim keeps the object inactive while it is set up, so the setup
 * delegate runs before the component's enable handling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayModeTests : SceneTest
{
    /// <summary>
    /// Each Anim call replaces this, so after a second Anim in one test it refers to the newest
    /// animation's Image.
    /// </summary>
    private Image mImage;
    private List<Sprite> mSprites;
    /// <summary>
    /// Counts calls of the release callback given to Init; tests expect exactly 1 to show release
    /// happens only once.
    /// </summary>
    private int mReleased;

    private PlayFramePrefab Anim(int frames, Action<PlayFramePrefab> setup)
    {
        GameObject go = new GameObject("Anim", typeof(RectTransform));
        go.SetActive(false);
        PlayFramePrefab anim = go.AddComponent<PlayFramePrefab>();
        mImage = go.AddComponent<Image>();
        mSprites = Enumerable.Range(0, frames).Select(i => new Sprite()).ToList();
        anim.MyImage = mImage;
        anim.SpriteList = mSprites.Select(sprite => new SpritePrefab.SpriteData { Sp = sprite }).ToList();
        // Tests count time from this value: with 0.25 s steps, each frame shows for two samples.
        anim.PlaySpd = 0.5f;
        // The lambda is the release callback counted in mReleased; Init runs while the object is
        // still inactive.
        anim.Init("Anim", () => mReleased++);
        setup?.Invoke(anim);
        go.SetActive(true);
        return anim;
    }

    // The frame shown now, then after each of `steps` frame steps of dt seconds; -1 for none.
    private string Frames(int steps, float dt)
    {
        // IndexOf gives -1 when overrideSprite is null or not one of mSprites, which is how "no
        // frame" shows in the string.
        List<int> shown = new List<int> { mSprites.IndexOf(mImage.overrideSprite) };
        for (int i = 0; i < steps; i++)
        {
            PlayMode.Step(dt);
            shown.Add(mSprites.IndexOf(mImage.overrideSprite));
        }
        return string.Join(" ", shown);
    }

    [Fact]
    public void OneShotShowsEachFramePlaySpdApartThenDisablesAndIsDestroyedDestroyTimeLater()
    {
        PlayFramePrefab anim = Anim(3, a => a.DestroyTime = 2f);
        GameObject go = anim.gameObject;

        // Three frames at 0.5 s each, sampled at 0, 0.25, ... 1.25 s, give "0 0 1 1 2 2", and at
        // 1.25 s the run has not ended.
        Assert.Equal("0 0 1 1 2 2", Frames(5, 0.25f));
        Assert.True(go.activeSelf);
        Assert.False(anim.IsOver());

        // At 1.5 s the last frame's time is used up, so the default play type disables the object
        // and reports the run as over.
        PlayMode.Step(0.25f);
        Assert.False(go.activeSelf);
        Assert.True(anim.IsOver());

        // Destruction follows DestroyTime after the disable: the object still exists after 1.9 s
        // and is gone at 2.0 s. The extra 5 s checks that release does not repeat.
        PlayMode.Step(1.9f);
        // Unity's overloaded equality reports a destroyed object as null, which these comparisons
        // rely on.
        Assert.True(go != null);
        PlayMode.Step(0.1f);
        Assert.True(go == null);
        PlayMode.Step(5f);
        Assert.Equal(1, mReleased);
    }

    [Fact]
    public void EndTypeDestroyReleasesOnceAndZeroDestroyTimeKeepsADisabledObject()
    {
        // With EndType Destroy, the single frame ends at 0.5 s and the object is destroyed
        // straight away instead of DestroyTime later.
        PlayFramePrefab destroyed = Anim(1, a => a.EndType = PlayFrameEndType.Destroy);
        PlayMode.Step(0.5f);
        Assert.True(destroyed.gameObject == null);
        Assert.True(destroyed.IsOver());
        PlayMode.Step(500f);
        Assert.Equal(1, mReleased);

        // DestroyTime 0 disables the object at the end but never destroys it, and mReleased stays
        // at the one release from the first animation.
        PlayFramePrefab kept = Anim(1, a => a.DestroyTime = 0f);
        PlayMode.Step(0.5f);
        Assert.False(kept.gameObject.activeSelf);
        PlayMode.Step(500f);
        Assert.True(kept.gameObject != null);
        Assert.Equal(1, mReleased);
    }

    [Fact]
    public void ADisableDestroysDestroyTimeLaterUnlessEnabledAgainFirst()
    {
        PlayFramePrefab anim = Anim(2, a =>
        {
            a.PlayType = PlayFrameType.Repeat;
            a.DestroyTime = 1f;
        });
        GameObject go = anim.gameObject;
        // Every enable that comes before DestroyTime runs out cancels the pending destruction, so
        // 5 s later the object is still there and active.
        go.SetActive(false);
        PlayMode.Step(0.5f);
        go.SetActive(true);
        go.SetActive(false);
        go.SetActive(true);
        PlayMode.Step(5f);
        Assert.True(go != null);
        Assert.True(go.activeSelf);

        // 1 s after the last disable; the OnDisable that this destroy runs leaves no removal behind.
        go.SetActive(false);
        // 0.9 s leaves it alive, and 0.1 s more reaches the 1 s DestroyTime.
        PlayMode.Step(0.9f);
        Assert.True(go != null);
        PlayMode.Step(0.1f);
        Assert.True(go == null);
        PlayMode.Step(5f);
        Assert.Equal(1, mReleased);
    }

    [Fact]
    public void RepeatLoopsAndPingPongBouncesWithoutEnding()
    {
        PlayFramePrefab repeat = Anim(3, a => a.PlayType = PlayFrameType.Repeat);
        // Repeat with 3 frames and one frame per step wraps from 2 back to 0.
        Assert.Equal("0 1 2 0 1 2 0", Frames(6, 0.5f));
        Assert.True(repeat.gameObject.activeSelf);
        Assert.False(repeat.IsOver());

        PlayFramePrefab pingPong = Anim(4, a => a.PlayType = PlayFrameType.PingPong);
        // PingPong with 4 frames turns at both ends without showing the end frame twice: 3 then 2,
        // and 0 then 1.
        Assert.Equal("0 1 2 3 2 1 0 1 2 3 2", Frames(10, 0.5f));
        Assert.True(pingPong.gameObject.activeSelf);
        Assert.False(pingPong.IsOver());
    }

    [Fact]
    public void PlayRestartsAnEarlierRunAndOnlyPlayOnEnablePlaysOnEnable()
    {
        PlayFramePrefab anim = Anim(3, a => a.PlayOnEnable = false);
        // With PlayOnEnable false nothing is assigned, so both samples are -1.
        Assert.Equal("-1 -1", Frames(1, 0.5f));

        anim.Play();
        Assert.Equal("0 0", Frames(1, 0.25f));
        // The earlier run would show frame 1 at the next step, 0.25 s on.
        anim.Play();
        // The second Play resets timing to frame 0, so the full "0 0 1 1 2 2" pattern runs again
        // from this point.
        Assert.Equal("0 0 1 1 2 2", Frames(5, 0.25f));
        PlayMode.Step(0.25f);
        Assert.True(anim.IsOver());

        // The finished one-shot run disabled the object, so activating it runs the enable path,
        // which now restarts playback at frame 0.
        anim.PlayOnEnable = true;
        anim.gameObject.SetActive(true);
        Assert.False(anim.IsOver());
        Assert.Equal("0 1", Frames(1, 0.5f));
    }

    [Fact]
    public void PlayDelayHidesTheImageUntilItPassesAndStopHaltsTheFrames()
    {
        PlayFramePrefab anim = Anim(3, a => a.PlayDelay = 1f);
        // PlayDelay keeps the Image disabled until 1 s has passed: 0.75 s is not enough, and 1.0 s
        // is.
        Assert.False(mImage.enabled);
        PlayMode.Step(0.75f);
        Assert.False(mImage.enabled);
        PlayMode.Step(0.25f);
        Assert.True(mImage.enabled);
        Assert.Equal("0 1", Frames(1, 0.5f));

        // Stop keeps the current frame, 1, on screen and stops advancing.
        anim.Stop();
        Assert.Equal("1 1 1", Frames(2, 0.5f));

        // mImage now refers to this new animation; even a 0.001 s delay shows frame 0 with the
        // Image enabled, with no Step needed.
        Anim(3, a => a.PlayDelay = 0.001f);
        Assert.True(mImage.enabled);
        Assert.Equal(0, mSprites.IndexOf(mImage.overrideSprite));
    }

    [Fact]
    public void GetSpriteOutsideTheListLogsAnErrorAndReturnsNull()
    {
        PlayFramePrefab anim = Anim(2, a => a.PlayOnEnable = false);
        // The error text is read from Console.Error, so it is redirected to a StringWriter and
        // restored in finally even if an assertion throws.
        TextWriter console = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            Assert.Null(anim.GetSprite(2));
            Assert.Null(anim.GetSprite(-1));
        }
        finally
        {
            Console.SetError(console);
        }
        // The message includes the requested index after "keyIndex: ", for out-of-range values on
        // both sides.
        Assert.Contains("keyIndex: 2", log.ToString());
        Assert.Contains("keyIndex: -1", log.ToString());
    }

    [Fact]
    public void TriggersForwardEachFrameStepOnceAndTheLatestAwakenedIsInstance()
    {
        // An earlier trigger on another object is created first to show that Instance ends up as
        // the later one.
        new GameObject("Unset").AddComponent<MonoBehaviorMethodTrigger>();
        GameObject go = new GameObject("Triggers");
        MonoBehaviorMethodTrigger trigger = go.AddComponent<MonoBehaviorMethodTrigger>();
        OnGUIMethodTrigger gui = go.AddComponent<OnGUIMethodTrigger>();
        OnGUIMethodTrigger latest = new GameObject("Gui").AddComponent<OnGUIMethodTrigger>();
        Assert.Same(trigger, MonoBehaviorMethodTrigger.Instance);
        Assert.Same(latest, OnGUIMethodTrigger.Instance);

        string log = "";
        trigger.OnFixedUpdate += () => log += "F";
        trigger.UpdateDel += () => log += "U";
        trigger.OnLateUpdate += () => log += "L";
        gui.OnGUIDel += () => log += "G";
        // One Step fires fixed update, update, late update and then OnGUI, each once, which gives
        // "FULG" per step.
        PlayMode.Step(0.1f);
        Assert.Equal("FULG", log);
        PlayMode.Step(0.1f);
        Assert.Equal("FULGFULG", log);
    }

    [Fact]
    public void HostEventsAndTheSdkMessageReachTheirDelegatesWithTheirArgument()
    {
        GameObject go = new GameObject("Trigger");
        MonoBehaviorMethodTrigger trigger = go.AddComponent<MonoBehaviorMethodTrigger>();
        string log = "";
        trigger.OnApplicationPauseDel += pause => log += "P" + pause;
        trigger.OnApplicationFocusDel += focus => log += "F" + focus;
        trigger.OnApplicationQuitDel += () => log += "Q";
        trigger.OnTriggerMethodBySDKDel += arg => log += "S" + arg;

        // Bool arguments turn into "True" and "False" when concatenated, which the expected string
        // relies on.
        PlayMode.SendApplicationPause(true);
        PlayMode.SendApplicationPause(false);
        PlayMode.SendApplicationFocus(false);
        PlayMode.SendApplicationQuit();
        // SendMessage reaches TriggerMethodBySDK by name and passes the string argument through.
        go.SendMessage("TriggerMethodBySDK", "paid");
        Assert.Equal("PTruePFalseFFalseQSpaid", log);
    }

    [Fact]
    public void UIDepthOnStartSortsTheCanvasAddingOneWhenMissing()
    {
        // This object has no Canvas; its Start is expected to add one with override sorting at
        // m_Order, plus a GraphicRaycaster.
        UIDepth bare = new GameObject("Bare", typeof(RectTransform)).AddComponent<UIDepth>();
        bare.m_Order = 5;
        GameObject withCanvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        Canvas own = withCanvas.GetComponent<Canvas>();
        withCanvas.AddComponent<UIDepth>().m_Order = -3;
        Assert.Null(bare.GetComponent<Canvas>());

        PlayMode.Step(0.1f);
        Canvas added = bare.GetComponent<Canvas>();
        Assert.True(added.overrideSorting);
        Assert.Equal(5, added.sortingOrder);
        Assert.NotNull(bare.GetComponent<GraphicRaycaster>());
        // An object that already has a Canvas keeps just that one and gets its order, -3, applied.
        Assert.Single(withCanvas.GetComponentsInChildren<Canvas>());
        Assert.True(own.overrideSorting);
        Assert.Equal(-3, own.sortingOrder);

        // The order is not applied again on later steps, so changing m_Order after Start leaves 5
        // in place.
        bare.m_Order = 9;
        PlayMode.Step(0.1f);
        Assert.Equal(5, added.sortingOrder);
    }

    [Fact]
    public void UIDepthWithoutIsUISortsTheRenderersOfItsActiveChildrenOnly()
    {
        GameObject root = new GameObject("Root");
        UIDepth depth = root.AddComponent<UIDepth>();
        // With m_IsUI false, the order goes to renderers instead of a Canvas.
        depth.m_IsUI = false;
        depth.m_Order = 7;
        Renderer own = root.AddComponent<Renderer>();
        GameObject active = new GameObject("Active");
        active.transform.SetParent(root.transform);
        Renderer child = active.AddComponent<Renderer>();
        GameObject hidden = new GameObject("Hidden");
        hidden.transform.SetParent(root.transform);
        // Hidden's subtree is inactive, so the renderer under it keeps the default order 0.
        hidden.SetActive(false);
        Renderer under = new GameObject("Under").AddComponent<Renderer>();
        under.transform.SetParent(hidden.transform);

        PlayMode.Step(0.1f);
        Assert.Equal(7, own.sortingOrder);
        Assert.Equal(7, child.sortingOrder);
        Assert.Equal(0, under.sortingOrder);
        Assert.Null(root.GetComponent<Canvas>());

        depth.m_Order = 9;
        PlayMode.Step(0.1f);
        Assert.Equal(7, own.sortingOrder);
    }

    [Fact]
    public void GridScaleFitScalesToTargetWidthOverOriginalWidthEachUpdate()
    {
        GridScaleFit fit = new GameObject("Grid", typeof(RectTransform)).AddComponent<GridScaleFit>();
        RectTransform target = new GameObject("Target", typeof(RectTransform)).GetComponent<RectTransform>();
        // Scale is target width over OriginalWidth on all three axes: 200/100 gives 2, and later
        // 50/100 gives 0.5.
        target.sizeDelta = new Vector2(200f, 50f);
        fit.TargetRect = target;
        fit.OriginalWidth = 100f;

        PlayMode.Step(0.1f);
        Assert.Equal(new Vector3(2f, 2f, 2f), fit.transform.localScale);
        target.sizeDelta = new Vector2(50f, 50f);
        PlayMode.Step(0.1f);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), fit.transform.localScale);

        // A zero OriginalWidth, and later a null TargetRect, each leave the last scale of 0.5
        // unchanged.
        fit.OriginalWidth = 0f;
        target.sizeDelta = new Vector2(300f, 50f);
        PlayMode.Step(0.1f);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), fit.transform.localScale);
        fit.OriginalWidth = 100f;
        fit.TargetRect = null;
        PlayMode.Step(0.1f);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), fit.transform.localScale);
    }
}
