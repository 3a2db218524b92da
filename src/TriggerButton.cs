/*
 * Adds single-click, double-click, long-press and drag-and-drop callbacks on top of EventTrigger.
 * OnPointerDown records the press times, Update watches how long the pointer is held, and
 * OnPointerUp chooses between long-press end, double click and single click. When two presses
 * start less than 400 ms apart, the second release fires a double click; the first release has
 * already fired a single click. A press held for 800 ms fires the long press once, and then blocks
 * the click and the drag callbacks for that press. CanDrag and CanDrop gate the drag and drop
 * handlers, and drops are accepted only from TriggerButtons that can be dragged.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;


[AddComponentMenu("UI/TriggerButton")]
public class TriggerButton : EventTrigger
{
    /// <summary>
    /// 双击
    /// </summary>
    [Serializable]
    public class DoubleClickedEvent : UnityEvent { }
    /// <summary>
    /// 单击
    /// </summary>
    [Serializable]
    public class OnceClickedEvent : UnityEvent { }
    /// <summary>
    /// 长按
    /// </summary>
    [Serializable]
    public class OnLongPressEvent : UnityEvent { }

    //是否能长按
    [HideInInspector]
    public bool IsCanLongPass = true;

    /// <summary>
    /// 长按结束
    /// </summary>
    [Serializable]
    public class OnLongPressEndEvent : UnityEvent { }

    /// <summary>
    /// 长按触发阈值
    /// </summary>
    private float mDurationThreshold = 800.0f;

    private Image mImage;
    public Image BtnImage
    {
        get
        {
            if (mImage == null)
            {
                // Fetched on first use and cached; stays null when the object has no Image.
                mImage = this.gameObject.GetComponent<Image>();
            }
            return mImage;
        }
    }

    private bool mEnabled = true;
    public bool Enabled
    {
        get
        {
            return mEnabled;
        }
        set
        {

            // Also switches raycastTarget on the Image, so a disabled button stops receiving
            // pointer events; mEnabled itself gates only the single and double click callbacks.
            if (BtnImage != null)
            {
                BtnImage.raycastTarget = value;
            }

            mEnabled = value;
        }
    }

    /// <summary>
    /// A default DateTime means no press is recorded; ResetTime puts both fields back to that
    /// value.
    /// </summary>
    private DateTime mFirstTime;
    private DateTime mSecondTime;

    [SerializeField]
    private DoubleClickedEvent mOnDoubleClick = new DoubleClickedEvent();
    [SerializeField]
    private OnceClickedEvent mOnOnceClick = new OnceClickedEvent();
    [SerializeField]
    private OnLongPressEvent mOnLongPress = new OnLongPressEvent();
    [SerializeField]
    private OnLongPressEndEvent mOnLongPressEnd = new OnLongPressEndEvent();

    private bool mIsPointerDown = false;
    private bool mLongPressTriggered = false;
    private DateTime mTimePressStarted;

    public DoubleClickedEvent OnDoubleClick
    {
        get { return mOnDoubleClick; }
        set { mOnDoubleClick = value; }
    }

    public OnceClickedEvent OnOnceClick
    {
        get { return mOnOnceClick; }
        set { mOnOnceClick = value; }
    }

    public OnLongPressEvent OnLongPress
    {
        get { return mOnLongPress; }
        set { mOnLongPress = value; }
    }

    public OnLongPressEndEvent OnLongPressEnd
    {
        get { return mOnLongPressEnd; }
        set { mOnLongPressEnd = value; }
    }

    private void ResetTime()
    {
        mFirstTime = new DateTime();
        mSecondTime = new DateTime();
    }

    private void DoubleClick()
    {
        if (OnDoubleClick != null && mEnabled)
        {
            OnDoubleClick.Invoke();
        }
        // Cleared even when the callback is skipped, so the next press starts a new pair.
        ResetTime();

    }

    private bool mIsOnDrag = false;

    private void OnceClick()
    {
        // No click fires while a drag is in progress; because Unity sends pointer-up before
        // end-drag, a release that ends a drag is not counted as a click.
        if (mIsOnDrag)
        {
            return;
        }
        if (OnOnceClick != null && mEnabled)
        {
            OnOnceClick.Invoke();
        }
    }

    private void LongPress()
    {
        if (mIsOnDrag)
        {
            return;
        }
        if (OnLongPress != null)
        {
            OnLongPress.Invoke();
        }
    }

    private void LongPressEnd()
    {
        if (OnLongPressEnd != null)
        {
            OnLongPressEnd.Invoke();
        }
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);

        if (mFirstTime.Equals(new DateTime()))
        {
            mFirstTime = DateTime.Now;
        }
        else
        {
            TimeSpan myTime = (DateTime.Now - mFirstTime);
            float millisecond = (float)myTime.TotalMilliseconds;
            // Presses at 0 and 300 ms set mSecondTime; presses at 0 and 500 ms instead make the
            // second press the new first.
            if (millisecond >= 400)
            {
                mFirstTime = DateTime.Now;
            }
            else
            {
                mSecondTime = DateTime.Now;
            }
        }

        mTimePressStarted = DateTime.Now;
        mIsPointerDown = true;
        mLongPressTriggered = false;

    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        mIsPointerDown = false;
        base.OnPointerUp(eventData);

        // The checks below keep a release that ends a long press from also counting as a click.
        if (mLongPressTriggered)
        {
            LongPressEnd();
        }

        if (!mFirstTime.Equals(new DateTime()) && !mSecondTime.Equals(new DateTime()))
        {
            TimeSpan myTime = (mSecondTime - mFirstTime);
            float millisecond = (float)myTime.TotalMilliseconds;
            // Presses starting at 0 and 250 ms give 250 < 400, so the double click fires and the
            // method returns before the single click.
            if (millisecond < 400 && !mLongPressTriggered)
            {
                DoubleClick();
                return;
            }
            else
            {
                // Reached mostly when the second press became a long press; clearing the times
                // makes the next press start a new pair.
                ResetTime();
            }
        }
        if (!mLongPressTriggered)
        {
            OnceClick();
        }
    }
    private void Update()
    {
        if (mIsPointerDown && !mLongPressTriggered)
        {
            float millisecond = 0.0f;

            // With IsCanLongPass off the elapsed time stays 0, which is below the threshold, so no
            // long press fires.
            if (IsCanLongPass)
            {
                TimeSpan myTime = (DateTime.Now - mTimePressStarted);
                // Builds the elapsed milliseconds from the seconds and milliseconds parts, e.g. 1
                // s 250 ms gives 1250, which passes the 800 threshold.
                millisecond = myTime.Seconds * 1000 + myTime.Milliseconds;
            }
            if (millisecond >= mDurationThreshold)
            {
                mLongPressTriggered = true;
                // Clearing the down flag stops this check from running again, so the long press
                // fires only once per press.
                mIsPointerDown = false;
                LongPress();
            }
        }
    }

    #region 拖拽和放置
    public bool CanDrag = false;
    public UnityAction OnBeginDragDel
    {
        get
        {
            return mOnBeginDragDel;
        }
        set
        {
            // Assigning a handler turns dragging on, and assigning null turns it off.
            CanDrag = value != null;
            mOnBeginDragDel = value;
        }
    }

    private UnityAction mOnBeginDragDel;
    public UnityAction OnEndDragDel;
    public System.Action<PointerEventData> OnDragDel;


    public bool CanDrop = false;
    public UnityAction<GameObject, int> OnDropDel
    {
        get
        {
            return mOnDropDel;
        }
        set
        {
            CanDrop = value != null;
            mOnDropDel = value;
        }
    }
    private UnityAction<GameObject, int> mOnDropDel;
    public UnityAction<GameObject, int> OnDragAttach;//用于光标移动到时的模糊匹配

    public int OnDropItemIndex;

    public override void OnBeginDrag(PointerEventData events)
    {
        // Set before the CanDrag check, so even a button that cannot drag blocks its own click and
        // long press during a drag.
        mIsOnDrag = true;

        if (!CanDrag)
        {
            return;
        }

        if (mLongPressTriggered)
        {
            return;
        }

        if (mOnBeginDragDel != null)
        {
            mOnBeginDragDel();
        }
    }

    public override void OnEndDrag(PointerEventData events)
    {
        // Ending a drag also clears the double-click pair, so a press that follows a drag cannot
        // complete one.
        ResetTime();
        mIsOnDrag = false;
        if (!CanDrag)
        {
            return;
        }
        if (OnEndDragDel != null)
        {
            OnEndDragDel();
        }
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (!CanDrag)
        {
            return;
        }

        if (mLongPressTriggered)
        {
            return;
        }
        base.OnDrag(eventData);
        if (OnDragDel != null)
        {
            OnDragDel(eventData);
        }
    }

    public override void OnDrop(PointerEventData eventData)
    {
        if (!CanDrop)
        {
            return;
        }

        base.OnDrop(eventData);
        if (mOnDropDel != null)
        {
            var item = eventData.pointerDrag.GetComponent<TriggerButton>();
            // Accepts only a dragged TriggerButton that has CanDrag set, and passes the handler
            // this object and its OnDropItemIndex.
            if (item != null && item.CanDrag)
            {
                mOnDropDel(this.gameObject, OnDropItemIndex);
            }
        }

    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        // Returning before the base call also skips any PointerEnter entries set on this
        // EventTrigger while CanDrop is off.
        if (!CanDrop)
        {
            return;
        }
        base.OnPointerEnter(eventData);
        if (OnDragAttach != null && eventData.pointerDrag != null)
        {
            // A dragged button passing over itself is not reported as a drop target.
            if (eventData.pointerDrag == this.gameObject)
            {
                return;
            }

            var item = eventData.pointerDrag.GetComponent<TriggerButton>();
            if (item != null && item.CanDrag)
            {
                OnDragAttach(this.gameObject, OnDropItemIndex);
            }
        }
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (!CanDrop)
        {
            return;
        }
        base.OnPointerExit(eventData);
        if (OnDragAttach != null && eventData.pointerDrag != null)
        {
            var item = eventData.pointerDrag.GetComponent<TriggerButton>();
            if (item != null && item.CanDrag)
            {
                // Passing null tells the handler that the pointer has left this drop target.
                OnDragAttach(null, OnDropItemIndex);
            }
        }
    }
    #endregion
}
