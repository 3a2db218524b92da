/*
 * Base behaviour that keeps a cached transform, a name and a release callback set by Init;
 * subclasses set mIsEnd, which IsOver reports.
 */
using System;
using UnityEngine;

/// <summary>
/// 用于物件被移掉,物件控件Destroy时触发
/// </summary>
public class DestroyGCBase : MonoBehaviour
{
    [HideInInspector]
    public Transform MyTrans;

    protected Action mReleaseCallback;
    protected string mMyName;
    protected bool mIsEnd = false;

    public virtual void Init(string myName, Action releaseCallback)
    {
        MyTrans = transform;
        mMyName = myName;
        mReleaseCallback = releaseCallback;
    }

    public bool IsOver()
    {
        return mIsEnd;
    }
}
