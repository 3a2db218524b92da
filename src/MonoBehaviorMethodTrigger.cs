/*
 * Forwards Unity's Update, LateUpdate, FixedUpdate and application quit, pause and focus messages
 * to public delegate fields, so plain C# code can hook these events without being a component
 * itself. Each message checks its delegate for null first, because a delegate with no subscribers
 * is null. Instance refers to the component whose Awake ran last, so code that reads it has to run
 * after that Awake. OnGUI is forwarded by the separate OnGUIMethodTrigger class, so OnGUI only
 * runs on objects that carry that component.
 */
using System;
using UnityEngine;


using UnityEngine.UI;
using UnityEngine.Rendering;
public class MonoBehaviorMethodTrigger : MonoBehaviour
{
    public System.Action UpdateDel;
    public static MonoBehaviorMethodTrigger Instance { private set; get; }


    private void Awake()
    {
        // Each new copy overwrites Instance, and nothing clears it when the object is destroyed.
        Instance = this;
    }
   

    void Update()
    {
        if (UpdateDel != null)
        {
           
            UpdateDel();
        }
    }
    void LateUpdate()
    {
        if(OnLateUpdate != null)
        {
            OnLateUpdate();
        }
    }
    void FixedUpdate()
    {
        if (OnFixedUpdate != null)
        {
            OnFixedUpdate();
        }
    }

    public System.Action OnApplicationQuitDel;
    void OnApplicationQuit()
    {
        if (OnApplicationQuitDel != null)
        {
            OnApplicationQuitDel();
        }
    }

    public System.Action<bool> OnApplicationPauseDel;
    void OnApplicationPause(bool isPause)
    {
        if (OnApplicationPauseDel != null)
        {
            OnApplicationPauseDel(isPause);
        }
    }
    public System.Action<bool> OnApplicationFocusDel;
    void OnApplicationFocus(bool isFocus)
    {
        if (OnApplicationFocusDel != null)
        {
            OnApplicationFocusDel(isFocus);
        }
    }

    public System.Action OnGUIDel;

    public System.Action OnLateUpdate;
    public System.Action OnFixedUpdate;

    public Action<string> OnTriggerMethodBySDKDel;

    /// <summary>
    /// Unity的sdk可以通过这个方法来直接调用你原来的大厅的方法
    /// </summary>
    /// <param name="arg"></param>
	public void TriggerMethodBySDK(string arg)
    {
        // Passes the string through unchanged; with no handler assigned the call does nothing.
        if (OnTriggerMethodBySDKDel != null)
        {
            OnTriggerMethodBySDKDel(arg);
        }
    }
}


public class OnGUIMethodTrigger : MonoBehaviour
{
    public static OnGUIMethodTrigger Instance { private set; get; }
    private void Awake()
    {
        Instance = this;
    }

    public System.Action OnGUIDel;
    private void OnGUI()
    {
        if (OnGUIDel != null)
        {
            OnGUIDel();
        }
    }
}
