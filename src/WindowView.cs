/*
 * Data-only UIViewBase subclass with inspector settings: open and close animation lists,
 * CloseEvent, DisplayType, Depth defaulting to NormalWindow, and SetToCurrentWin.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

/// <summary>
/// 窗口View
/// </summary>
public class WindowView : UIViewBase
{
    public List<UIAnimationBaseCtrl> OpenAniList;
    public List<UIAnimationBaseCtrl> CloseAniList;
    public CloseWinType CloseEvent;
    public WinDisplayType DisplayType;
    public DepthType Depth = DepthType.NormalWindow;
    public bool SetToCurrentWin = true;
}
