/*
 * Declares one public field for each closed List and Dictionary type listed below, and a
 * constructor that calls into GC, zip streams, sockets and Regex. Every field is set by its
 * initializer to a new, empty collection, so an instance exists only to hold these concrete
 * collection types. The constructor keeps everything it creates in locals and stores nothing in
 * the fields. The types used cover System, UnityEngine UI and EventSystems, ILRuntime type objects
 * and SharpZipLib.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using ILRuntime.CLR.TypeSystem;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

    /// <summary>
    /// 做打包时确保各个dll都能够被编译，不遗漏
    /// </summary>
    public class MyDllType
    {

        /// <summary>
        /// Value-type element types such as byte, short, int, float, long and bool each get their
        /// own field, because each value-type instantiation of List&lt;T&gt; is a separate concrete
        /// type that does not share code with reference-type lists.
        /// </summary>
        public List<byte> myByteList = new List<byte>();
        public List<sbyte> mySByteList = new List<sbyte>();

        public List<short> myShortList = new List<short>();
        public List<ushort> myUShortList = new List<ushort>();

        public List<int> myIntList = new List<int>();
        public List<uint> myUIntList = new List<uint>();

        public List<float> myFloatList = new List<float>();
        public List<double> myDoubleList = new List<double>();

        public List<bool> myBoolList = new List<bool>();
        /// <summary>
        /// List&lt;object&gt; is the single reference-type instantiation in this group.
        /// </summary>
        public List<object> myObjectList = new List<object>();

        public List<string> myStringList = new List<string>();

        public List<long> myLongList = new List<long>();
        public List<ulong> myULongList = new List<ulong>();

        /// <summary>
        /// Text, Image and Button are UnityEngine.UI component types, all reference types.
        /// </summary>
        public List<Text> myTextList = new List<Text>();
        public List<Image> myImageList = new List<Image>();
        public List<Button> myButtonList = new List<Button>();

        public List<GameObject> myGameObjectList = new List<GameObject>();
        public List<Transform> myTransformList = new List<Transform>();
        public List<RectTransform> myRectTransformList = new List<RectTransform>();

        /// <summary>
        /// RaycastResult from UnityEngine.EventSystems, and Vector3, Vector2 and UIVertex below,
        /// are structs, so each of these lists is its own value-type instantiation.
        /// </summary>
        public List<RaycastResult> myRaycastResultList = new List<RaycastResult>();
        public List<Texture2D> myTexture2DList = new List<Texture2D>();
        public List<Sprite> mySpriteList = new List<Sprite>();

        public List<Vector3> myVector3List = new List<Vector3>();
        public List<Vector2> myVector2List = new List<Vector2>();
        public List<UIVertex> myUIVertexList = new List<UIVertex>();

        public List<UIAnimationBaseCtrl> myUIAnimationBaseCtrlList = new List<UIAnimationBaseCtrl>();

        public List<ProgressScrollFilled> myScrollList = new List<ProgressScrollFilled>();

        public List<TextButton> myTextButtonList = new List<TextButton>();

        public List<NumScrollTool> myNumScrollToolList = new List<NumScrollTool>();

        //自定义类型:引导需要
        public List<ItemIndex> myItemIndexList = new List<ItemIndex>();

        /// <summary>
        /// Dictionaries keyed by int follow, with values from byte lists up to ILRuntime ILType
        /// objects.
        /// </summary>
        public Dictionary<int, List<byte>> myIntArrayByteMap = new Dictionary<int, List<byte>>();
        public Dictionary<int, List<ILType>> myIntArrayILTypeMap = new Dictionary<int, List<ILType>>();

        public Dictionary<int, ILType> myIntILTypeMap = new Dictionary<int, ILType>();

        /// <summary>
        /// Eint, Edouble and Efloat are used exactly as named.
        /// </summary>
        public Dictionary<int, Eint> myIntEIntMap = new Dictionary<int, Eint>();
        public Dictionary<int, Edouble> myIntEDoubleMap = new Dictionary<int, Edouble>();
        public Dictionary<int, Efloat> myIntEfloatMap = new Dictionary<int, Efloat>();

        public Dictionary<int, bool> myIntBoolMap = new Dictionary<int, bool>();
        public Dictionary<int, int> myIntIntlMap = new Dictionary<int, int>();
        public Dictionary<int, long> myIntLongMap = new Dictionary<int, long>();

        public Dictionary<int, byte> myIntByteMap = new Dictionary<int, byte>();
        public Dictionary<int, short> myIntShortMap = new Dictionary<int, short>();

        public Dictionary<int, List<int>> myIntArrayIntMap = new Dictionary<int, List<int>>();

        /// <summary>
        /// ILType keys use whatever equality and hashing ILType defines, so lookups depend on that
        /// type.
        /// </summary>
        public Dictionary<ILType, List<int>> myILTypeListIntMap = new Dictionary<ILType, List<int>>();
        public Dictionary<ILType, string> myILTypeStringMap = new Dictionary<ILType, string>();
        public Dictionary<ILType, int> myILTypeIntMap = new Dictionary<ILType, int>();
        public Dictionary<ILType, long> myILTypeLongMap = new Dictionary<ILType, long>();
        public Dictionary<ILType, float> myILTypeFloatMap = new Dictionary<ILType, float>();

        /// <summary>
        /// Three delegate value shapes: no argument, an object argument and an ILType argument.
        /// </summary>
        public Dictionary<ILType, Action> myILTypeActionMap = new Dictionary<ILType, Action>();
        public Dictionary<ILType, Action<object>> myILTypeActionObjectMap = new Dictionary<ILType, Action<object>>();
        public Dictionary<ILType, Action<ILType>> myILTypeActionILTypeMap = new Dictionary<ILType, Action<ILType>>();

        public Dictionary<ILType, int[]> myILTypeArrayIntMap = new Dictionary<ILType, int[]>();
        public Dictionary<ILType, ILType> myILTypeILTypeMap = new Dictionary<ILType, ILType>();

        /// <summary>
        /// The only map keyed by the IType interface rather than the concrete ILType class.
        /// </summary>
        public Dictionary<IType, Text> myITypeTextMapping = new Dictionary<IType, Text>();
        public Dictionary<ILType, List<ILType>> myILTypeArrayILTypeMap = new Dictionary<ILType, List<ILType>>();

        public Dictionary<ILType, AudioClip> myILTypeAudioClipMap = new Dictionary<ILType, AudioClip>();
        public Dictionary<ILType, Hashtable> myILTypeHashtableMap = new Dictionary<ILType, Hashtable>();
        /// <summary>
        /// The inner Dictionary&lt;int, ILType&gt; has the same closed type as myIntILTypeMap.
        /// </summary>
        public Dictionary<ILType, Dictionary<int, ILType>> myILTypeDictIntILTypeMap = new Dictionary<ILType, Dictionary<int, ILType>>();
        public Dictionary<ILType, Dictionary<string, ILType>> myILTypeDictStringILTypeMap = new Dictionary<ILType, Dictionary<string, ILType>>();

        public Dictionary<string, string> myStringStringMap = new Dictionary<string, string>();
        public Dictionary<string, object> myStringObjectMap = new Dictionary<string, object>();
        public Dictionary<string, UnityEngine.Object> myStringUnityObjectMap = new Dictionary<string, UnityEngine.Object>();
        public Dictionary<string, bool> myStringBoolMap = new Dictionary<string, bool>();
        public Dictionary<string, ILType> myStringILTypeMap = new Dictionary<string, ILType>();
        public Dictionary<string, int> myStringIntMap = new Dictionary<string, int>();
        public Dictionary<string, int[]> myStringIntArrayMap = new Dictionary<string, int[]>();
        public Dictionary<string, Sprite> myStringSpriteMap = new Dictionary<string, Sprite>();
        /// <summary>
        /// The inner Dictionary&lt;ILType, Action&lt;object&gt;&gt; has the same closed type as
        /// myILTypeActionObjectMap.
        /// </summary>
        public Dictionary<string, Dictionary<ILType, Action<object>>> myStringDictILTypeActionMap = new Dictionary<string, Dictionary<ILType, Action<object>>>();
        public Dictionary<string, AssetBundle> myStringAssetBundleMap = new Dictionary<string, AssetBundle>();

        /// <summary>
        /// Narrow integer keys (byte, short, long) each produce a distinct Dictionary
        /// instantiation.
        /// </summary>
        public Dictionary<byte, int> myByteIntMap = new Dictionary<byte, int>();
        public Dictionary<byte, string> myByteStringMap = new Dictionary<byte, string>();
        public Dictionary<byte, ILType> myByteILTypeMap = new Dictionary<byte, ILType>();

        public Dictionary<short, int> myShortIntMap = new Dictionary<short, int>();
        public Dictionary<short, ILType> myShortILTypeMap = new Dictionary<short, ILType>();

        public Dictionary<long, ILType> myLongILTypeMap = new Dictionary<long, ILType>();

        /// <summary>
        /// Keyed by System.Type; the inner map matches the closed type of myStringILTypeMap.
        /// </summary>
        public Dictionary<Type, Dictionary<string, ILType>> myTypeDictStringILTypeMap = new Dictionary<Type, Dictionary<string, ILType>>();

        /// <summary>
        /// Private, so it can be reached only from inside this class; it adds
        /// Queue&lt;BinaryReader&gt; from System.IO.
        /// </summary>
        Queue<BinaryReader> myBinaryReaderQueue = new Queue<BinaryReader>();

        /// <summary>
        /// Field initializers run before this body, so all collections above already exist when it
        /// starts.
        /// </summary>
        public MyDllType()
        {
            // GC.Collect with no arguments asks for a blocking collection of all generations each
            // time an instance is built.
            System.GC.Collect();

            //== ICSharpCode ==
            Stream stream = new MemoryStream(new byte[1]);
            // Declaring a null local still refers to the ZipEntry type without creating one.
            ZipEntry entry = null;
            // Wraps a one-byte memory stream; no entry is read, so nothing is parsed here.
            ZipInputStream inputStream = new ZipInputStream(stream);

            //== ICSharpCode ==
            MemoryStream memoryStream = new MemoryStream();
            // No entries are written and the stream is never finished, so the empty MemoryStream
            // receives no zip data here.
            ZipOutputStream zipOutputStream = new ZipOutputStream(memoryStream);

            //== System ==
            Socket socket = new Socket(AddressFamily.AppleTalk, SocketType.Unknown, ProtocolType.IP);
            // Both nulls are cast because a bare null would be ambiguous between BeginConnect
            // overloads; the cast picks the EndPoint overload.
            socket.BeginConnect((System.Net.EndPoint)null, (AsyncCallback)null, null);

            // The value given here is overwritten by the out arguments below.
            SocketError se = SocketError.NoData;

            // Passing out se selects the BeginSend overload that reports its status through a
            // SocketError.
            socket.BeginSend(null, 0, 0, SocketFlags.None, out se, null, null);
            // This BeginReceive overload has no SocketError out parameter, unlike the send call
            // above.
            socket.BeginReceive(null, 0, 0, SocketFlags.None, null, null);
            // The EndSend overload with an out SocketError writes the result back into se.
            socket.EndSend(null, out se);

            // Covers both IsMatch overloads, with and without RegexOptions; an empty pattern
            // matches any input, so both calls return true and the results are discarded.
            Regex.IsMatch("", "");
            Regex.IsMatch("", "", RegexOptions.None);
        }
    }
