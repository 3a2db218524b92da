/*
 * Builds each demo on bare GameObjects and prints what the components produce: five cells under an
 * MGridLayoutGroup, a three-sprite PlayFramePrefab stepped through time, a TriggerButton given one
 * press and release, and a TextScrollView reached by reflection through an ILRuntime AppDomain.
 * PlayMode.Reset runs before anything is built, and PlayMode.Step is the only means Main uses to
 * let time pass between reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: does the hosts' part (the engine's scene and frames, the interpreter's call) and
/// prints what the project's components did.
/// </summary>
public static class Program
{
    public static void Main()
    {
        PlayMode.Reset();

        // A grid of five 100x100 cells in a 350 wide container: three columns, then a new row.
        GameObject gridObject = new GameObject("Grid", typeof(RectTransform));
        RectTransform gridRect = (RectTransform)gridObject.transform;
        gridRect.sizeDelta = new Vector2(350, 300);
        MGridLayoutGroup grid = gridObject.AddComponent<MGridLayoutGroup>();
        grid.space = new Vector2(10, 10);
        for (int i = 0; i < 5; i++)
        {
            new GameObject("Cell" + i, typeof(RectTransform)).transform.SetParent(gridRect);
        }
        // Rebuild is called only after all five cells are parented, so the layout it computes
        // covers every child the loop below prints.
        grid.Rebuild();
        Console.WriteLine("Grid cells (anchoredPosition of each centre, from the top-left corner):");
        for (int i = 0; i < gridRect.childCount; i++)
        {
            RectTransform cell = (RectTransform)gridRect.GetChild(i);
            Console.WriteLine("  " + cell.gameObject.name + " at " + cell.anchoredPosition);
        }
        Console.WriteLine("  wrapSize " + grid.wrapSize);

        // A one-shot frame animation of three sprites, 0.1 s a frame.
        GameObject animObject = new GameObject("Anim", typeof(RectTransform));
        // The object stays inactive while the component and its fields are set, since Unity runs a
        // component's Awake and OnEnable only once its object is active; activating it at the end
        // lets that start-up code see PlaySpd, SpriteList and MyImage already filled in.
        animObject.SetActive(false);
        PlayFramePrefab anim = animObject.AddComponent<PlayFramePrefab>();
        anim.MyImage = animObject.AddComponent<Image>();
        anim.PlaySpd = 0.1f;
        anim.DestroyTime = 0;
        anim.SpriteList = new List<SpritePrefab.SpriteData>();
        for (int i = 0; i < 3; i++)
        {
            SpritePrefab.SpriteData data = new SpritePrefab.SpriteData();
            data.Sp = new Sprite();
            data.Sp.name = "Frame" + i;
            anim.SpriteList.Add(data);
        }
        animObject.SetActive(true);
        Console.WriteLine("Frames shown:");
        Console.WriteLine("  t=" + Time.time.ToString("0.0") + " " + anim.MyImage.overrideSprite.name);
        for (int i = 0; i < 4; i++)
        {
            // Each step passes 0.1 s, equal to PlaySpd, so every printed line is one frame period
            // after the previous one, and four steps add 0.4 s, more than the three frames of 0.1
            // s last.
            PlayMode.Step(0.1f);
            // activeSelf is checked first so that a deactivated object prints (disabled) instead
            // of having its Image read.
            string shown = animObject.activeSelf ? anim.MyImage.overrideSprite.name : "(disabled)";
            Console.WriteLine("  t=" + Time.time.ToString("0.0") + " " + shown + ", over: " + anim.IsOver());
        }

        // One tap on a TriggerButton.
        GameObject buttonObject = new GameObject("Button", typeof(RectTransform));
        buttonObject.AddComponent<Image>();
        TriggerButton button = buttonObject.AddComponent<TriggerButton>();
        button.OnOnceClick.AddListener(() => Console.WriteLine("Button: single tap"));
        // The same PointerEventData goes to down and up with one 0.1 s step between them, so the
        // button sees a press held for 0.1 s.
        PointerEventData pointer = new PointerEventData(EventSystem.current);
        button.OnPointerDown(pointer);
        PlayMode.Step(0.1f);
        button.OnPointerUp(pointer);

        // The interpreter calls TextScrollView.AppendTextNewLine through its binding.
        ILRuntime.Runtime.Enviorment.AppDomain app = new ILRuntime.Runtime.Enviorment.AppDomain();
        // Initialize must run before the CallCLRMethod calls below, which rely on the redirections
        // it registers.
        ILRuntime.Runtime.Generated.CLRBindings.Initialize(app);
        Console.WriteLine("Bindings: " + app.RedirectMap.Count + " method redirections registered");
        GameObject viewObject = new GameObject("Log", typeof(RectTransform));
        TextScrollView view = viewObject.AddComponent<TextScrollView>();
        view.ContentText = viewObject.AddComponent<Text>();
        view.Scroll = viewObject.AddComponent<ScrollRect>();
        var append = typeof(TextScrollView).GetMethod("AppendTextNewLine");
        app.CallCLRMethod(append, view, "first line");
        app.CallCLRMethod(append, view, "second line");
        Console.WriteLine("TextScrollView text after two AppendTextNewLine calls through the binding:");
        // Newlines become the two characters backslash and n, so the whole text prints on one
        // line.
        Console.WriteLine("  " + view.ContentText.text.Replace("\n", "\\n"));
    }
}
