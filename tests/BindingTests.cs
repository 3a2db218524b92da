/*
 * Checks the method redirections and field accessors that CLRBindings.Initialize registers in an
 * ILRuntime AppDomain, which the constructor builds for each test object. One test compares the
 * whole registry against an expected listing. The others call each binding through the AppDomain,
 * using Call for methods and AssertFieldsRoundTrip for fields, and compare the results with plain
 * CLR behaviour. Components come from Make, which attaches each to a new GameObject. Engine state
 * such as Application properties and PlayMode events comes from the SceneTest host.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Surrogates;
using DG.Tweening.Plugins.Options;
using ILRuntime.Runtime.Generated;
using Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

public class BindingTests : SceneTest
{
    /// <summary>
    /// Each test object gets its own domain, so registrations from one test never carry over into
    /// another.
    /// </summary>
    private readonly AppDomain mApp = new AppDomain();

    public BindingTests()
    {
        // Every test depends on this call having filled RedirectMap, FieldGetterMap,
        // FieldSetterMap and ArrayCreatorMap. Call and AssertFieldsRoundTrip fail with the
        // member's name when an entry is absent.
        CLRBindings.Initialize(mApp);
    }

    [Fact]
    public void InitializeRegistersTheMembersEveryBindingNames()
    {
        // One line per declaring type, with member names sorted and repeated once per registered
        // overload or closed generic. The two op_Implicit entries are the two conversion
        // directions, and the three OnComplete entries are the closed forms checked in the last
        // test.
        string[] expected =
        {
            "ChineseConverter: Convert",
            "CompareItem: FileSize IsUpdateOver ItemName OldValue get_NeedUpdate",
            "Edouble: op_Implicit op_Implicit",
            "Efloat: op_Implicit op_Implicit",
            "Eint: .ctor CompareTo op_Equality op_Implicit op_Implicit op_Increment op_Inequality",
            "Elong: op_Equality op_Implicit op_Implicit",
            "MonoBehaviorMethodTrigger: OnApplicationFocusDel OnApplicationQuitDel get_Instance",
            "NetUtils: DecryptBytesCSharpToCSharp ReadArraySizeByte ReadUTF WriteUTF",
            "NumScrollTool: Fresh",
            "OnGUIMethodTrigger: OnGUIDel",
            "Part_UpTips: Init",
            "PlatformUtils: GetAppInfoChannel GetBuildGUID GetIdentifier GetInstallerName GetProductName get_EnviormentTy get_PlatformTy",
            "ProgressScrollFilled: Fresh",
            "PurcharseReceipt: Payload Store TransactionID",
            "TextButton: SetEnabled TextBtn",
            "TextScrollView: AppendTextNewLine MoveBottom",
            "TextScroller: AddTextCheckCanNewText MoveBottom",
            "TweenSettingsExtensions: Append OnComplete OnComplete OnComplete",
        };
        // A field counts only when both its getter and its setter are registered.
        var members = mApp.RedirectMap.Keys.Select(m => (m.DeclaringType, m.Name))
            .Concat(mApp.FieldGetterMap.Keys.Where(mApp.FieldSetterMap.ContainsKey).Select(f => (f.DeclaringType, f.Name)));
        // Grouping by the type's simple name and ordering with StringComparer.Ordinal makes the
        // result independent of dictionary order and culture. A binding that is added or lost then
        // shows as one changed line.
        string[] actual = members.GroupBy(m => m.DeclaringType.Name).OrderBy(g => g.Key, StringComparer.Ordinal)
            .Select(g => g.Key + ": " + string.Join(" ", g.Select(m => m.Name).OrderBy(n => n, StringComparer.Ordinal))).ToArray();

        Assert.Equal(expected, actual);
        // The filter above drops fields that have only one accessor, so comparing the two counts
        // catches a surplus on either side.
        Assert.Equal(mApp.FieldGetterMap.Count, mApp.FieldSetterMap.Count);
        // Only Eint and Elong are expected to have array creators. The keys are sorted by name so
        // that map order does not matter.
        Assert.Equal(new[] { typeof(Eint), typeof(Elong) }, mApp.ArrayCreatorMap.Keys.OrderBy(t => t.Name));
    }

    [Fact]
    public void EintConvertsComparesAndOrdersByValue()
    {
        Type e = typeof(Eint);
        // Converts through the registered int-to-Eint operator. six uses the language's own
        // conversion as an independent reference.
        Eint five = (Eint)Call(e, "op_Implicit", null, new[] { typeof(int) }, 5);
        Eint six = 6;

        Assert.Equal(5, Call(e, "op_Implicit", null, new[] { e }, five));
        // The redirection for the parameterless constructor yields an Eint whose int value is 0.
        Assert.Equal(0, (int)(Eint)mApp.CallCLRMethod(e.GetConstructor(Type.EmptyTypes), null));
        // Equality is by value: a separately converted 5 equals five, and six does not.
        Assert.Equal(true, Call(e, "op_Equality", null, new[] { e, e }, five, (Eint)5));
        Assert.Equal(false, Call(e, "op_Equality", null, new[] { e, e }, five, six));
        Assert.Equal(true, Call(e, "op_Inequality", null, new[] { e, e }, five, six));
        Assert.Equal(false, Call(e, "op_Inequality", null, new[] { e, e }, five, (Eint)5));
        // CompareTo takes object, so the Eint argument is boxed, and only the sign of the result
        // is checked.
        Assert.True((int)Call(e, "CompareTo", five, new[] { typeof(object) }, six) < 0);
        Assert.True((int)Call(e, "CompareTo", six, new[] { typeof(object) }, five) > 0);
        Assert.Equal(0, Call(e, "CompareTo", five, new[] { typeof(object) }, (Eint)5));
    }

    [Fact]
    public void EintIncrementPushesAnEintOneHigher()
    {
        // The result must still be typed as Eint, not int, and must hold 42.
        object next = Call(typeof(Eint), "op_Increment", null, new[] { typeof(Eint) }, (Eint)41);

        Assert.Equal(42, (int)Assert.IsType<Eint>(next));
    }

    [Fact]
    public void ElongEfloatAndEdoubleRoundTrip()
    {
        Type l = typeof(Elong);
        // (1L << 40) + 3 needs more than 32 bits, so a round trip that dropped the high bits would
        // return 3. The unequal case below also tells those two values apart.
        object big = Call(l, "op_Implicit", null, new[] { typeof(long) }, (1L << 40) + 3);

        Assert.Equal((1L << 40) + 3, Call(l, "op_Implicit", null, new[] { l }, big));
        Assert.Equal(true, Call(l, "op_Equality", null, new[] { l, l }, big, (Elong)((1L << 40) + 3)));
        Assert.Equal(false, Call(l, "op_Equality", null, new[] { l, l }, big, (Elong)3));
        // A negative fraction and a magnitude near the top of the double range check that the
        // float and double wrappers return exactly what went in.
        object f = Call(typeof(Efloat), "op_Implicit", null, new[] { typeof(float) }, -2.5f);
        Assert.Equal(-2.5f, Call(typeof(Efloat), "op_Implicit", null, new[] { typeof(Efloat) }, f));
        object d = Call(typeof(Edouble), "op_Implicit", null, new[] { typeof(double) }, 1e300);
        Assert.Equal(1e300, Call(typeof(Edouble), "op_Implicit", null, new[] { typeof(Edouble) }, d));
    }

    [Fact]
    public void ChineseConverterConvertsBothWays()
    {
        // Convert is looked up by its (string, direction) overload.
        Type[] types = { typeof(string), typeof(ChineseConversionDirection) };

        // The two characters convert, and the trailing ASCII letters stay as they are in both
        // directions.
        Assert.Equal("国语ok", Call(typeof(ChineseConverter), "Convert", null, types, "國語ok", ChineseConversionDirection.TraditionalToSimplified));
        Assert.Equal("國語ok", Call(typeof(ChineseConverter), "Convert", null, types, "国语ok", ChineseConversionDirection.SimplifiedToTraditional));
    }

    [Fact]
    public void NetUtilsReadsBackWhatWriteUtfWritesNonAsciiIncluded()
    {
        // 2 + 100 * 3 = 302 UTF-8 bytes, so both bytes of the big-endian length count.
        string text = "é" + new string('語', 100);
        MemoryStream stream = new MemoryStream();
        // WriteUTF's second parameter is a by-ref BinaryWriter, so its overload is found with
        // MakeByRefType. The writer targets the stream that is read back below.
        Call(typeof(NetUtils), "WriteUTF", null, new[] { typeof(string), typeof(BinaryWriter).MakeByRefType() }, text, new BinaryWriter(stream));

        // Expects the two-byte length followed directly by the raw UTF-8 bytes, with no
        // terminator.
        Assert.Equal(new byte[] { 1, 46 }.Concat(Encoding.UTF8.GetBytes(text)), stream.ToArray());
        // A new stream over the written bytes starts at position 0, so no rewind is needed.
        BinaryReader reader = new BinaryReader(new MemoryStream(stream.ToArray()));
        Assert.Equal(text, Call(typeof(NetUtils), "ReadUTF", null, new[] { typeof(BinaryReader) }, reader));
    }

    [Fact]
    public void NetUtilsReadsEachArraySizeBigEndian()
    {
        // One byte, then two, then four, then a sentinel 9 that must stay unread.
        BinaryReader reader = new BinaryReader(new MemoryStream(new byte[] { 0x81, 1, 2, 1, 2, 3, 4, 9 }));
        Type[] types = { typeof(BinaryReader), typeof(IntSizeEnum) };

        // 0x81 comes back as 129, so the single byte is read as unsigned.
        Assert.Equal(0x81, Call(typeof(NetUtils), "ReadArraySizeByte", null, types, reader, IntSizeEnum.Byte));
        // Bytes 1 and 2 read big-endian give 0x0102 (258), not 0x0201.
        Assert.Equal(0x0102, Call(typeof(NetUtils), "ReadArraySizeByte", null, types, reader, IntSizeEnum.Short));
        Assert.Equal(0x01020304, Call(typeof(NetUtils), "ReadArraySizeByte", null, types, reader, IntSizeEnum.Int));
        // The leftover 9 shows that the three calls together consumed exactly 1 + 2 + 4 bytes.
        Assert.Equal(9, reader.ReadByte());
    }

    [Fact]
    public void NetUtilsDecryptIsNotSupported()
    {
        // The exception thrown by the bound method reaches the caller of CallCLRMethod with its
        // type unchanged.
        Assert.Throws<NotSupportedException>(() => Call(typeof(NetUtils), "DecryptBytesCSharpToCSharp", null, new[] { typeof(byte[]) }, new byte[] { 1, 2 }));
    }

    [Fact]
    public void PlatformUtilsAnswersWhatTheHostSet()
    {
        Type p = typeof(PlatformUtils);
        // The bindings read these Application properties at call time: changing them below changes
        // the answers without re-registering anything.
        Application.productName = "Game";
        Application.buildGUID = "guid-1";
        Application.identifier = "com.studio.game";
        Application.installerName = "store";
        Application.platform = RuntimePlatform.Android;

        // Android counts as a device.
        Assert.Equal(EnviormentType.Device, Call(p, "get_EnviormentTy", null, Type.EmptyTypes));
        Assert.Equal(RuntimePlatform.Android, Call(p, "get_PlatformTy", null, Type.EmptyTypes));
        Assert.Equal("Game", Call(p, "GetProductName", null, Type.EmptyTypes));
        Assert.Equal("guid-1", Call(p, "GetBuildGUID", null, Type.EmptyTypes));
        Assert.Equal("com.studio.game", Call(p, "GetIdentifier", null, Type.EmptyTypes));
        Assert.Equal("store", Call(p, "GetInstallerName", null, Type.EmptyTypes));
        // When the installer name is non-empty, the channel is that name and the int argument is
        // ignored.
        Assert.Equal("store", Call(p, "GetAppInfoChannel", null, new[] { typeof(int) }, 7));
        Application.platform = RuntimePlatform.OSXEditor;
        Application.installerName = "";
        Assert.Equal(EnviormentType.Editor, Call(p, "get_EnviormentTy", null, Type.EmptyTypes));
        // With an empty installer name, the channel falls back to the argument as text, so 7
        // becomes "7".
        Assert.Equal("7", Call(p, "GetAppInfoChannel", null, new[] { typeof(int) }, 7));
    }

    [Fact]
    public void CompareItemFieldsAndNeedUpdate()
    {
        CompareItem item = new CompareItem();
        // The values cover each field's type: two strings, an int and a bool. They go through the
        // bound setters, leaving IsUpdateOver true.
        AssertFieldsRoundTrip(item, ("ItemName", "ui.ab"), ("OldValue", "v1"), ("FileSize", 2048), ("IsUpdateOver", true));

        // In these two cases NeedUpdate is the negation of IsUpdateOver. The second value is
        // assigned directly, and the property binding still sees it.
        Assert.Equal(false, Call(typeof(CompareItem), "get_NeedUpdate", item, Type.EmptyTypes));
        item.IsUpdateOver = false;
        Assert.Equal(true, Call(typeof(CompareItem), "get_NeedUpdate", item, Type.EmptyTypes));
    }

    [Fact]
    public void PurcharseReceiptFields()
    {
        AssertFieldsRoundTrip(new PurcharseReceipt(), ("Store", "GooglePlay"), ("TransactionID", "tx-9"), ("Payload", "{}"));
    }

    [Fact]
    public void UpTipsShowsTheContentInTheColour()
    {
        // Init writes into TipsText, so a Text must be attached before the call.
        Part_UpTips tips = Make<Part_UpTips>();
        tips.TipsText = Make<Text>();
        Color orange = new Color(1f, 0.5f, 0f);
        // Color is a struct, passed boxed, and compared by value afterwards.
        Call(typeof(Part_UpTips), "Init", tips, new[] { typeof(string), typeof(Color) }, "Level up", orange);

        Assert.Equal("Level up", tips.TipsText.text);
        Assert.Equal(orange, tips.TipsText.color);
    }

    [Fact]
    public void FreshShowsTheProgressAndTheNumber()
    {
        // Both Fresh methods share the (float, string, string) signature.
        Type[] types = { typeof(float), typeof(string), typeof(string) };
        ProgressScrollFilled bar = Make<ProgressScrollFilled>();
        bar.FilledImage = Make<Image>();
        bar.ProgressText = Make<Text>();
        bar.TitleText = Make<Text>();
        NumScrollTool num = Make<NumScrollTool>();
        num.NumText = Make<Text>();

        // The bar puts the float into fillAmount and the two strings into its two texts as given.
        Call(typeof(ProgressScrollFilled), "Fresh", bar, types, 0.25f, "25%", "Loading");
        // The number text is built as first string, value, second string: "x" + 12 + " gold".
        Call(typeof(NumScrollTool), "Fresh", num, types, 12f, "x", " gold");

        Assert.Equal((0.25f, "25%", "Loading"), (bar.FilledImage.fillAmount, bar.ProgressText.text, bar.TitleText.text));
        Assert.Equal("x12 gold", num.NumText.text);
    }

    [Fact]
    public void TextButtonSetEnabledThroughItsBinding()
    {
        TextButton button = Make<TextButton>();
        Text label = Make<Text>();
        // TextBtn is set through its binding first, so SetEnabled reaches the label only through
        // that field.
        AssertFieldsRoundTrip(button, ("TextBtn", label));
        // false disables the component itself, and the White option sets the label's colour.
        Call(typeof(TextButton), "SetEnabled", button, new[] { typeof(bool), typeof(TextButton.ColorText) }, false, TextButton.ColorText.White);

        Assert.False(button.enabled);
        Assert.Equal(Color.white, label.color);
    }

    [Fact]
    public void TextScrollViewAppendsLinesAndMovesToTheBottom()
    {
        TextScrollView view = Make<TextScrollView>();
        view.ContentText = Make<Text>();
        view.Scroll = Make<ScrollRect>();
        // Starting at the top (1) makes the move to the bottom (0) observable.
        view.Scroll.verticalNormalizedPosition = 1f;

        // The first line gets no leading newline, and later lines are joined with a newline.
        Call(typeof(TextScrollView), "AppendTextNewLine", view, new[] { typeof(string) }, "a");
        Call(typeof(TextScrollView), "AppendTextNewLine", view, new[] { typeof(string) }, "b");
        Call(typeof(TextScrollView), "MoveBottom", view, Type.EmptyTypes);

        Assert.Equal("a\nb", view.ContentText.text);
        Assert.Equal(0f, view.Scroll.verticalNormalizedPosition);
    }

    [Fact]
    public void TextScrollerStartsANewLineOnlyWhenAllowed()
    {
        Type[] types = { typeof(string), typeof(bool) };
        TextScroller scroller = Make<TextScroller>();
        scroller.ContentText = Make<Text>();
        scroller.Scroll = Make<ScrollRect>();
        scroller.Scroll.verticalNormalizedPosition = 1f;

        // true on empty text adds no newline, false appends to the current line, and true on
        // non-empty text starts a new line.
        Call(typeof(TextScroller), "AddTextCheckCanNewText", scroller, types, "a", true);
        Call(typeof(TextScroller), "AddTextCheckCanNewText", scroller, types, "b", false);
        Call(typeof(TextScroller), "AddTextCheckCanNewText", scroller, types, "c", true);
        Call(typeof(TextScroller), "MoveBottom", scroller, Type.EmptyTypes);

        Assert.Equal("ab\nc", scroller.ContentText.text);
        Assert.Equal(0f, scroller.Scroll.verticalNormalizedPosition);
    }

    [Fact]
    public void TriggerDelegatesSetThroughBindingsRunOnEngineEvents()
    {
        MonoBehaviorMethodTrigger trigger = Make<MonoBehaviorMethodTrigger>();
        OnGUIMethodTrigger gui = Make<OnGUIMethodTrigger>();
        bool? focus = null;
        int quits = 0, guis = 0;
        // Both components exist before get_Instance is read, so the instance it returns can be
        // checked against trigger.
        object instance = Call(typeof(MonoBehaviorMethodTrigger), "get_Instance", null, Type.EmptyTypes);
        // The delegates are stored through the field bindings on the returned instance. The
        // lambdas record what each engine event passes.
        AssertFieldsRoundTrip(instance, ("OnApplicationFocusDel", (Action<bool>)(f => focus = f)), ("OnApplicationQuitDel", (Action)(() => quits++)));
        AssertFieldsRoundTrip(gui, ("OnGUIDel", (Action)(() => guis++)));

        // The focus and quit events reach the trigger, and one 0.02-second Step runs OnGUI once,
        // so each counter reaches 1.
        PlayMode.SendApplicationFocus(false);
        PlayMode.SendApplicationQuit();
        PlayMode.Step(0.02f);

        Assert.Same(trigger, instance);
        Assert.Equal((false, 1, 1), (focus, quits, guis));
    }

    [Fact]
    public void OnCompleteSetsTheCallbackAndReturnsTheTweenAndAppendAdds()
    {
        // The open generic definition. Each tween type below closes it into a separate method that
        // needs its own redirection.
        MethodInfo onComplete = typeof(TweenSettingsExtensions).GetMethod("OnComplete");
        TweenCallback done = () => { };
        // A plain Tweener, a Sequence and a TweenerCore with colour options, giving three distinct
        // closed OnComplete methods.
        Tween[] tweens = { new Tweener(), new Sequence(), new TweenerCore<ColorWrapper, ColorWrapper, ColorOptions>() };
        foreach (Tween tween in tweens)
        {
            MethodBase method = onComplete.MakeGenericMethod(tween.GetType());
            Assert.True(mApp.RedirectMap.ContainsKey(method), tween.GetType().Name);
            // The redirection returns its first argument, so calls can be chained, and stores the
            // callback on that tween.
            Assert.Same(tween, mApp.CallCLRMethod(method, null, tween, done));
            Assert.Same(done, tween.onComplete);
        }
        Sequence sequence = (Sequence)tweens[1];

        // Append returns the sequence it was called on and records the appended tween.
        Assert.Same(sequence, Call(typeof(TweenSettingsExtensions), "Append", null, new[] { typeof(Sequence), typeof(Tween) }, sequence, tweens[0]));
        Assert.Equal(new[] { tweens[0] }, sequence.Tweens);
    }

    private static T Make<T>() where T : Component
    {
        // Each component gets its own new GameObject, named after the type and carrying a
        // RectTransform.
        return new GameObject(typeof(T).Name, typeof(RectTransform)).AddComponent<T>();
    }

    // Runs the redirection registered for the method, as the interpreter would.
    private object Call(Type type, string name, object instance, Type[] types, params object[] args)
    {
        // Exact parameter types pick one overload. A missing method, or one without a redirection,
        // fails with the method name as the message.
        MethodInfo method = type.GetMethod(name, types);
        Assert.True(method != null && mApp.RedirectMap.ContainsKey(method), name);
        return mApp.CallCLRMethod(method, instance, args);
    }

    // Writes each field through its binding's setter, then reads it both directly and through its getter.
    private void AssertFieldsRoundTrip(object target, params (string Name, object Value)[] fields)
    {
        // Every value is written before any is read back, so a setter that wrote into another
        // field is caught by the second loop.
        foreach ((string name, object value) in fields)
        {
            FieldInfo field = target.GetType().GetField(name);
            // The field is found by its public name on the target's runtime type, and it needs
            // both accessors registered.
            Assert.True(mApp.FieldSetterMap.ContainsKey(field) && mApp.FieldGetterMap.ContainsKey(field), name);
            mApp.SetCLRField(field, target, value);
        }
        foreach ((string name, object value) in fields)
        {
            FieldInfo field = target.GetType().GetField(name);
            // Checks both the real field and the bound getter, so a getter that read a different
            // field would also be noticed.
            Assert.Equal(value, field.GetValue(target));
            Assert.Equal(value, mApp.GetCLRField(field, target));
        }
    }
}
