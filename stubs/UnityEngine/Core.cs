// Stand-in for the Unity engine (a plain stand-in, enough for the project's code to run):
// objects, components, behaviours, game objects and small engine types. The frame loop is in PlayMode.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string mName;
        internal bool mDestroyed;

        public string name
        {
            get { return (this is Component ? ((Component)this).gameObject : this).mName; }
            set { (this is Component ? ((Component)this).gameObject : this).mName = value; }
        }

        private static bool IsNull(Object o) => o is null || o.mDestroyed;

        public static implicit operator bool(Object exists) => !IsNull(exists);
        public static bool operator ==(Object x, Object y) => IsNull(x) || IsNull(y) ? IsNull(x) && IsNull(y) : ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => (other is null || other is Object) && this == (Object)other;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => PlayMode.QueueDestroy(obj);
        public static T[] FindObjectsOfType<T>() where T : Object => PlayMode.FindObjectsOfType<T>();
    }

    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject => mGameObject;
        public Transform transform => mGameObject.transform;
        public T GetComponent<T>() => mGameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => mGameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        private bool mEnabled = true;
        internal bool mStarted;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled != value)
                {
                    mEnabled = value;
                    if (!mDestroyed && mGameObject.activeInHierarchy)
                    {
                        PlayMode.Send(this, value ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }

        public bool isActiveAndEnabled => mEnabled && !mDestroyed && mGameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => PlayMode.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => PlayMode.StopCoroutines(this, routine);
        public void Invoke(string methodName, float time) => PlayMode.AddInvoke(this, methodName, time);
        public void CancelInvoke() => PlayMode.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => PlayMode.CancelInvokes(this, methodName);
    }

    public sealed class GameObject : Object
    {
        private bool mActiveSelf = true;
        private Transform mTransform;
        internal readonly List<Component> mComponents = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            mTransform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
            PlayMode.Join(this);
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform => mTransform;
        public bool activeSelf => mActiveSelf;
        public bool activeInHierarchy => mActiveSelf && (mTransform.mParent is null || mTransform.mParent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Adds the components it requires first; a RectTransform takes the Transform's place. Then Awake,
        /// and OnEnable when active and enabled.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!mComponents.Exists(c => required.mType.IsInstanceOfType(c)))
                {
                    AddComponent(required.mType);
                }
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(mTransform is RectTransform))
                {
                    ReplaceTransform(new RectTransform());
                }
                return mTransform;
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.mGameObject = this;
            mComponents.Add(component);
            PlayMode.Send(component, "Awake");
            if (component is Behaviour && ((Behaviour)component).isActiveAndEnabled)
            {
                PlayMode.Send(component, "OnEnable");
            }
            return component;
        }

        private void ReplaceTransform(Transform replacement)
        {
            Transform old = mTransform;
            replacement.mGameObject = this;
            replacement.mParent = old.mParent;
            replacement.localPosition = old.localPosition;
            replacement.localScale = old.localScale;
            if (old.mParent is object)
            {
                old.mParent.mChildren[old.mParent.mChildren.IndexOf(old)] = replacement;
            }
            replacement.mChildren.AddRange(old.mChildren);
            replacement.mChildren.ForEach(child => child.mParent = replacement);
            mComponents[mComponents.IndexOf(old)] = replacement;
            mTransform = replacement;
            old.mDestroyed = true;
        }

        public T GetComponent<T>() => mComponents.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(mComponents.OfType<T>());
                foreach (Transform child in mTransform.mChildren)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
                }
            }
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            mActiveSelf = value;
            if (wasActive != activeInHierarchy)
            {
                PlayMode.HierarchyActiveChanged(this, !wasActive);
            }
        }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component component in mComponents.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    received |= PlayMode.Send(component, methodName, value) || PlayMode.Send(component, methodName);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour mOwner;
        internal IEnumerator mRoutine;
        internal bool mDone;
        internal int mResumeFrame;
        internal double mResumeTime;

        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>
        /// Error messages go to the standard error stream here, unlike Unity, which sends them to
        /// its Console window and player log.
        /// </summary>
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void LogErrorFormat(string format, params object[] args) => Console.Error.WriteLine(format, args);
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        OSXEditor,
        LinuxEditor,
        WindowsPlayer,
        Android,
        IPhonePlayer,
    }

    public static class Application
    {
        /// <summary>Stand-in only: the setter.</summary>
        public static string productName { get; set; } = "";
        /// <summary>Stand-in only: the setter.</summary>
        public static string buildGUID { get; set; } = "";
        /// <summary>Stand-in only: the setter.</summary>
        public static string installerName { get; set; } = "";
        /// <summary>Stand-in only: the setter.</summary>
        public static string identifier { get; set; } = "";
        /// <summary>Stand-in only: the setter.</summary>
        public static RuntimePlatform platform { get; set; }
    }

    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public class Font : Object
    {
    }

    public sealed class Sprite : Object
    {
        /// <summary>Stand-in only: the engine makes sprites from textures; the host just needs one.</summary>
        public Sprite()
        {
        }
    }

    public sealed class Texture2D : Object
    {
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AssetBundle : Object
    {
    }

    /// <summary>Stand-in only: a line drawn through Gizmos.DrawLine.</summary>
    public struct GizmoLine
    {
        public Vector3 From;
        public Vector3 To;
        public Color Color;
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        /// <summary>Stand-in only: the lines drawn since PlayMode.Reset, in order.</summary>
        public static readonly List<GizmoLine> Lines = new List<GizmoLine>();

        /// <summary>
        /// A line is only stored in Lines with the current color and is never drawn, unlike Unity,
        /// which draws it in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) => Lines.Add(new GizmoLine { From = from, To = to, Color = color });
    }

    public sealed class SerializeField : Attribute
    {
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class ExecuteInEditMode : Attribute
    {
    }

    public sealed class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The tooltip text is dropped in this stub, unlike Unity, which keeps it in the
        /// attribute's tooltip field for the Inspector to show.
        /// </summary>
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped in this stub, unlike Unity, which keeps them in the attribute's
        /// min and max fields and limits the Inspector field to that range.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    public sealed class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name and order are dropped in this stub, unlike Unity, which uses them to place
        /// the component in the Add Component menu.
        /// </summary>
        public AddComponentMenu(string menuName, int order = 0)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type mType;

        public RequireComponent(Type requiredComponent)
        {
            mType = requiredComponent;
        }
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Stand-in only: keeps the namespace, which the code names only in usings.</summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.Purchasing
{
    /// <summary>Stand-in only: keeps the namespace, which the code names only in usings.</summary>
    internal static class NamespacePlaceholder
    {
    }
}
