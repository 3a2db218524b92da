/*
 * Drives TriggerButton by calling its pointer, drag, drop and hover handlers directly with one
 * shared PointerEventData, and records each fired UnityEvent as a string in mLog. Tap and
 * double-tap timing depend on wall-clock time, so waits use Thread.Sleep. The long press also
 * needs PlayMode.Step before it fires. Drag sets pointerDrag to the button between begin and end,
 * and the drop and hover tests set pointerDrag themselves to choose the dragged source.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class TriggerButtonTests : SceneTest
{
    private readonly List<string> mLog = new List<string>();
    /// <summary>
    /// Every call reuses this object, so fields such as pointerDrag carry over between calls until
    /// a test clears them.
    /// </summary>
    private readonly PointerEventData mPointer = new PointerEventData(EventSystem.current);

    private TriggerButton NewButton()
    {
        GameObject go = new GameObject("Button", typeof(RectTransform));
        go.AddComponent<Image>();
        TriggerButton button = go.AddComponent<TriggerButton>();
        button.OnOnceClick.AddListener(() => mLog.Add("tap"));
        button.OnDoubleClick.AddListener(() => mLog.Add("double"));
        button.OnLongPress.AddListener(() => mLog.Add("long"));
        button.OnLongPressEnd.AddListener(() => mLog.Add("end"));
        return button;
    }

    /// <summary>
    /// Press and release 0.05 s apart, far below the long-press hold, followed by one step.
    /// </summary>
    private void Tap(TriggerButton button)
    {
        button.OnPointerDown(mPointer);
        PlayMode.Step(0.05f);
        button.OnPointerUp(mPointer);
        PlayMode.Step(0.05f);
    }

    private void Drag(TriggerButton button)
    {
        button.OnPointerDown(mPointer);
        PlayMode.Step(0.05f);
        // pointerDrag is set only while the drag lasts and is cleared after OnEndDrag, so later
        // calls see no dragged object.
        mPointer.pointerDrag = button.gameObject;
        button.OnBeginDrag(mPointer);
        button.OnDrag(mPointer);
        PlayMode.Step(0.05f);
        button.OnPointerUp(mPointer);
        button.OnEndDrag(mPointer);
        mPointer.pointerDrag = null;
        PlayMode.Step(0.05f);
    }

    [Fact]
    public void PressAndReleaseCallsOnceClickOnce()
    {
        Tap(NewButton());

        Assert.Equal(new[] { "tap" }, mLog);
    }

    [Fact]
    public void SecondTapWithin400MsIsADoubleTapAndALaterPressStartsOver()
    {
        TriggerButton button = NewButton();

        // Taps 1 and 2 pair into a double tap, and tap 3 starts a new sequence. After a 450 ms
        // sleep, past the 400 ms window, taps 4 and 5 give a tap and then a double tap.
        Tap(button);
        Tap(button);
        Tap(button);
        Thread.Sleep(450);
        Tap(button);
        Tap(button);

        Assert.Equal(new[] { "tap", "double", "tap", "tap", "double" }, mLog);
    }

    [Fact]
    public void HoldOf800MsLongPressesOnceAndItsReleaseEndsItWithoutATap()
    {
        TriggerButton button = NewButton();
        TriggerButton noLongPress = NewButton();
        noLongPress.IsCanLongPass = false;

        // Both buttons are held for 850 ms of real time, but the long press fires only during a
        // later step, and only on the button that allows it.
        button.OnPointerDown(mPointer);
        noLongPress.OnPointerDown(mPointer);
        Thread.Sleep(850);
        Assert.Empty(mLog);
        PlayMode.Step(0.9f);
        PlayMode.Step(0.05f);
        Assert.Equal(new[] { "long" }, mLog);

        // Releasing the long-pressed button reports end and no tap; the other button was never
        // long-pressed, so it reports a normal tap.
        button.OnPointerUp(mPointer);
        noLongPress.OnPointerUp(mPointer);

        Assert.Equal(new[] { "long", "end", "tap" }, mLog);
    }

    [Fact]
    public void DisabledButtonIsNoRaycastTargetAndIgnoresTaps()
    {
        TriggerButton button = NewButton();
        Image image = button.GetComponent<Image>();

        // Disabling clears raycastTarget on the Image, and taps while disabled record nothing;
        // enabling again restores both.
        button.Enabled = false;
        Tap(button);
        Tap(button);
        Assert.False(image.raycastTarget);
        Assert.Empty(mLog);

        button.Enabled = true;
        Tap(button);
        Assert.True(image.raycastTarget);
        Assert.Equal(new[] { "tap" }, mLog);
    }

    [Fact]
    public void DragCallsItsHandlersInsteadOfATapAndClearsThePendingTap()
    {
        TriggerButton button = NewButton();
        PointerEventData dragged = null;
        button.OnDragDel = data =>
        {
            dragged = data;
            mLog.Add("drag");
        };
        button.OnEndDragDel = () => mLog.Add("end drag");
        // CanDrag follows whether OnBeginDragDel is set, whatever OnDragDel and OnEndDragDel hold.
        button.OnBeginDragDel = () => { };
        Assert.True(button.CanDrag);
        button.OnBeginDragDel = null;
        Assert.False(button.CanDrag);

        // With no begin delegate the drag runs no handlers, and the press and release inside it
        // give no tap either.
        Drag(button);
        Assert.Empty(mLog);

        button.OnBeginDragDel = () => mLog.Add("begin");
        Drag(button);
        // The drag cleared the pending tap, so this tap is reported as a single tap and is not
        // paired with anything into a double tap.
        Tap(button);
        Assert.Equal(new[] { "begin", "drag", "end drag", "tap" }, mLog);
        // OnDragDel receives the same event object that was passed to OnDrag.
        Assert.Same(mPointer, dragged);
    }

    [Fact]
    public void DropFromADraggableButtonReportsTheTargetAndItsIndex()
    {
        TriggerButton source = NewButton();
        TriggerButton target = NewButton();
        List<(GameObject, int)> drops = new List<(GameObject, int)>();
        target.OnDropDel = (go, index) => drops.Add((go, index));
        target.OnDropItemIndex = 4;
        // CanDrop follows whether OnDropDel is set.
        Assert.True(target.CanDrop);

        mPointer.pointerDrag = source.gameObject;
        // A drop is reported only when pointerDrag is a button that can drag: a source with no
        // begin delegate is ignored, and so is a plain object with no button.
        target.OnDrop(mPointer);
        Assert.Empty(drops);

        source.OnBeginDragDel = () => { };
        target.OnDrop(mPointer);
        mPointer.pointerDrag = new GameObject("Plain");
        target.OnDrop(mPointer);
        // The callback gets the target's own GameObject and its OnDropItemIndex, once for the one
        // valid drop.
        Assert.Equal(new[] { (target.gameObject, 4) }, drops);

        target.OnDropDel = null;
        Assert.False(target.CanDrop);
    }

    [Fact]
    public void HoverOfADraggedButtonAttachesOnEnterAndDetachesOnExit()
    {
        TriggerButton target = NewButton();
        TriggerButton source = NewButton();
        List<(GameObject, int)> attached = new List<(GameObject, int)>();
        target.OnDropDel = (go, index) => { };
        target.OnBeginDragDel = source.OnBeginDragDel = () => { };
        target.OnDragAttach = (go, index) => attached.Add((go, index));
        target.OnDropItemIndex = 2;

        // With no dragged object, and then with the target itself as the dragged object, entering
        // attaches nothing.
        target.OnPointerEnter(mPointer);
        mPointer.pointerDrag = target.gameObject;
        target.OnPointerEnter(mPointer);
        Assert.Empty(attached);

        mPointer.pointerDrag = source.gameObject;
        target.OnPointerEnter(mPointer);
        // Exit reports a null GameObject with the same index.
        target.OnPointerExit(mPointer);
        Assert.Equal(new[] { (target.gameObject, 2), (null, 2) }, attached);

        // Without OnDropDel the target cannot drop, and entering no longer attaches.
        target.OnDropDel = null;
        target.OnPointerEnter(mPointer);
        Assert.Equal(2, attached.Count);
    }

    [Fact]
    public void EventTriggerEntriesRunThroughTheBaseCallsAndDropEntriesNeedCanDrop()
    {
        TriggerButton button = NewButton();
        List<string> ran = new List<string>();
        button.OnBeginDragDel = () => { };
        EventTriggerType[] types =
        {
            EventTriggerType.PointerDown, EventTriggerType.PointerUp, EventTriggerType.Drag,
            EventTriggerType.Drop, EventTriggerType.PointerEnter, EventTriggerType.PointerExit,
        };
        foreach (EventTriggerType type in types)
        {
            EventTrigger.Entry entry = new EventTrigger.Entry { eventID = type };
            entry.callback.AddListener(data => ran.Add(type.ToString()));
            button.triggers.Add(entry);
        }

        // The button drags itself, so drop and hover calls have a draggable source.
        mPointer.pointerDrag = button.gameObject;
        for (int pass = 0; pass < 2; pass++)
        {
            button.OnPointerDown(mPointer);
            button.OnDrag(mPointer);
            button.OnPointerUp(mPointer);
            button.OnDrop(mPointer);
            button.OnPointerEnter(mPointer);
            button.OnPointerExit(mPointer);
            // OnDropDel is set only after the first pass, so the Drop, PointerEnter and
            // PointerExit entries run only in the second pass, while PointerDown, Drag and
            // PointerUp run in both.
            button.OnDropDel = (go, index) => { };
        }

        Assert.Equal(new[] { "PointerDown", "Drag", "PointerUp", "PointerDown", "Drag", "PointerUp", "Drop", "PointerEnter", "PointerExit" }, ran);
    }
}
