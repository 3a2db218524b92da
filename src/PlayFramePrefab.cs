/*
 * Plays a frame animation on an Image by setting its overrideSprite from SpriteList every PlaySpd
 * seconds, optionally after a delay with the image hidden. Play restarts a single coroutine, and a
 * play-once run ends by disabling or destroying the object and then marking it over. Disabling
 * schedules destruction after DestroyTime seconds unless the object is enabled again first, and
 * any destruction runs the callback given to Init.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System;
using UnityEngine.Events;

/// <summary>
/// 播放 立即/停止/在动画开始时就消失
/// 可以设定停顿时间
/// 方便使用inspector预览动画
/// </summary>
public class PlayFramePrefab : DestroyGCBase
{
    public enum PlayFrameImageType
    {
        Image = 0,
        RawImage,
    }

    public Image MyImage;
    public bool PlayOnEnable = true;
    public float PlayDelay = 0f;
    //播放速度
    public float PlaySpd = 0.09f;
    //播放结束行为
    public PlayFrameEndType EndType = PlayFrameEndType.Disable;
    //Disable后消失的时间
    public float DestroyTime = 300;

    //播放列表
    public List<SpritePrefab.SpriteData> SpriteList;
    public PlayFrameType PlayType;


    IEnumerator mAnimStartCor;



    private void OnEnable()
    {
        // Enabled again (from a pool) before the removal that OnDisable scheduled: keep the object.
        CancelInvoke("DestroySelf");
        if (PlayOnEnable)
        {
            Play();
        }
    }

    public override void Init(string myName, Action releaseCallback)
    {
        base.Init(myName, releaseCallback);
    }

    public void Play()
    {
        // Reset first so IsOver reports false while the new run plays.
        mIsEnd = false;
        if (mAnimStartCor != null)
        {
            StopCoroutine(mAnimStartCor);
        }
        mAnimStartCor = AnimStart();
        StartCoroutine(mAnimStartCor);
    }

    public void Stop()
    {
        // Stopping leaves mIsEnd unchanged and skips the EndType handling.
        if (mAnimStartCor != null)
        {
            StopCoroutine(mAnimStartCor);
        }
    }

    public IEnumerator AnimStart()
    {
        if (PlayDelay > 0.001f)
        {
            MyImage.enabled = false;
            yield return new WaitForSeconds(PlayDelay);
            MyImage.enabled = true;
        }

        int index = 0;
        int startIndex = 0;
        // An empty SpriteList gives endIndex -1: the default mode shows nothing, while Repeat and
        // PingPong log a GetSprite error on every step.
        int endIndex = SpriteList.Count - 1;
        switch (PlayType)
        {
            // Repeat loops forever, so the EndType handling is never reached and mIsEnd stays
            // false.
            case PlayFrameType.Repeat:
                {
                    while (true)
                    {
                        MyImage.overrideSprite = GetSprite(index);
                        if (index == endIndex)
                        {
                            index = startIndex;
                        }
                        else
                        {
                            ++index;
                        }
                        yield return new WaitForSeconds(PlaySpd);
                    }
                }
            case PlayFrameType.PingPong:
                {
                    int direction = 1;
                    while (true)
                    {
                        MyImage.overrideSprite = GetSprite(index);
                        index += direction;
                        // With 3 frames: 0,1,2 are shown, index becomes 3, direction flips to -1
                        // and clamp(3-2)=1, then 1,0 are shown, index becomes -1 and
                        // clamp(-1+2)=1, so the end frames are not shown twice.
                        if (index > endIndex || index < startIndex)
                        {
                            direction = -direction;
                            index = Mathf.Clamp(index + 2 * direction, startIndex, endIndex);
                        }
                        yield return new WaitForSeconds(PlaySpd);
                    }
                }
            default:
                // Each frame is shown once, with a PlaySpd wait after each one, including the
                // last.
                while (index <= endIndex)
                {
                    MyImage.overrideSprite = GetSprite(index);
                    yield return new WaitForSeconds(PlaySpd);
                    ++index;
                }
                break;
        }

        // Only the play-once mode gets here; any other EndType value just marks the run as over.
        switch (EndType)
        {
            case PlayFrameEndType.Disable:
                gameObject.SetActive(false);
                break;
            case PlayFrameEndType.Destroy:
                Destroy(gameObject);
                break;
        }
        mIsEnd = true;
        yield break;
    }

    public Sprite GetSprite(int keyIndex)
    {

        // An out-of-range index logs an error and returns null.
        if (SpriteList.Count > keyIndex && keyIndex >= 0)
        {
            return SpriteList[keyIndex].Sp;
        }
        TDebug.LogErrorFormat("没有此sprite keyIndex: {0}", keyIndex);
        return null;
    }

    private void OnDisable()
    {
        // A DestroyTime of zero or less leaves the disabled object alive.
        if (DestroyTime > 0)
            Invoke("DestroySelf", DestroyTime);
    }

    private void DestroySelf()
    {
        // Clears any other invokes still pending on this behaviour.
        CancelInvoke();
        Destroy(gameObject);
    }

    /// <summary>
    /// OnDestroy runs on every destruction path: DestroySelf, the Destroy end type or outside code.
    /// </summary>
    private void OnDestroy()
    {
        if (mReleaseCallback != null)
        {
            mReleaseCallback();
        }
    }
}
