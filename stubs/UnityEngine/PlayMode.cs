// Stand-in for the Unity engine (a plain stand-in, enough for the project's code to run):
// the scene, the frame loop and the messages the engine sends to behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Stand-in only: the host runs the scene with this in place of the engine's player loop.</summary>
    public static class PlayMode
    {
        private sealed class PendingInvoke
        {
            public MonoBehaviour Owner;
            public string Name;
            public double Due;
        }

        // Waits are measured in double and allowed this much slack, so whole steps are not lost to rounding.
        private const double TimeTolerance = 1e-6;

        private static readonly List<GameObject> sScene = new List<GameObject>();
        private static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        private static readonly List<PendingInvoke> sInvokes = new List<PendingInvoke>();
        private static readonly List<Object> sDestroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> sMethods = new Dictionary<(Type, string, int), MethodInfo>();
        private static double sTime;
        private static int sFrame;

        /// <summary>Stand-in only: empties the scene without callbacks (its objects then equal null), zeroes Time, clears Gizmos.Lines.</summary>
        public static void Reset()
        {
            foreach (GameObject go in sScene)
            {
                go.mDestroyed = true;
                go.mComponents.ForEach(component => component.mDestroyed = true);
            }
            sScene.Clear();
            sCoroutines.Clear();
            sInvokes.Clear();
            sDestroyQueue.Clear();
            sTime = 0;
            sFrame = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Gizmos.Lines.Clear();
        }

        /// <summary>Stand-in only: a frame: Start, FixedUpdate, Update, coroutines, Invokes, LateUpdate, OnGUI, Destroy.</summary>
        public static void Step(float deltaTime)
        {
            sFrame++;
            sTime += deltaTime;
            Time.time = (float)sTime;
            Time.deltaTime = deltaTime;
            Behaviour[] behaviours = Behaviours();
            Run(behaviours, null);
            Run(behaviours, "FixedUpdate");
            Run(behaviours, "Update");
            foreach (Coroutine coroutine in sCoroutines.ToArray())
            {
                if (!coroutine.mDone && sFrame >= coroutine.mResumeFrame && sTime + TimeTolerance >= coroutine.mResumeTime)
                {
                    Advance(coroutine);
                }
            }
            foreach (PendingInvoke pending in sInvokes.Where(p => sTime + TimeTolerance >= p.Due).OrderBy(p => p.Due).ToArray())
            {
                if (sInvokes.Remove(pending) && !Send(pending.Owner, pending.Name))
                {
                    Debug.LogError("Trying to Invoke method: " + pending.Owner.GetType().Name + "." + pending.Name + " couldn't be called.");
                }
            }
            Run(behaviours, "LateUpdate");
            Run(behaviours, "OnGUI");
            while (sDestroyQueue.Count > 0)
            {
                Object obj = sDestroyQueue[0];
                sDestroyQueue.RemoveAt(0);
                if (!obj.mDestroyed)
                {
                    DestroyNow(obj);
                }
            }
        }

        /// <summary>Stand-in only: sends OnApplicationPause to every behaviour in the scene.</summary>
        public static void SendApplicationPause(bool pause) => Array.ForEach(Behaviours(), behaviour => Send(behaviour, "OnApplicationPause", pause));

        /// <summary>Stand-in only: sends OnApplicationFocus to every behaviour in the scene.</summary>
        public static void SendApplicationFocus(bool focus) => Array.ForEach(Behaviours(), behaviour => Send(behaviour, "OnApplicationFocus", focus));

        /// <summary>Stand-in only: sends OnApplicationQuit to every behaviour in the scene.</summary>
        public static void SendApplicationQuit() => Array.ForEach(Behaviours(), behaviour => Send(behaviour, "OnApplicationQuit"));

        /// <summary>Stand-in only: calls OnDrawGizmos on every active and enabled behaviour.</summary>
        public static void DrawGizmos() => Array.ForEach(Behaviours().Where(b => b.isActiveAndEnabled).ToArray(), behaviour => Send(behaviour, "OnDrawGizmos"));

        internal static void Join(GameObject go) => sScene.Add(go);

        internal static T[] FindObjectsOfType<T>() where T : Object
        {
            IEnumerable<GameObject> active = sScene.Where(go => go.activeInHierarchy);
            return active.OfType<T>().Concat(active.SelectMany(go => go.mComponents).OfType<T>()).ToArray();
        }

        private static Behaviour[] Behaviours() => sScene.SelectMany(go => go.mComponents).OfType<Behaviour>().ToArray();

        private static void Run(Behaviour[] behaviours, string methodName)
        {
            foreach (Behaviour behaviour in behaviours)
            {
                if (!behaviour.mStarted && behaviour.isActiveAndEnabled)
                {
                    behaviour.mStarted = true;
                    Send(behaviour, "Start");
                }
                if (methodName != null && behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, methodName);
                }
            }
        }

        /// <summary>
        /// Calls the named method on the component, looked up on its type and then its base types, private
        /// or public, with as many parameters as given; false when there is none.
        /// </summary>
        internal static bool Send(Component target, string methodName, params object[] args)
        {
            (Type, string, int) key = (target.GetType(), methodName, args.Length);
            MethodInfo method;
            if (!sMethods.TryGetValue(key, out method))
            {
                const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                for (Type type = key.Item1; method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethods(flags).FirstOrDefault(m => m.Name == methodName && !m.ContainsGenericParameters && m.GetParameters().Length == args.Length);
                }
                sMethods[key] = method;
            }
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            return method != null;
        }

        /// <summary>
        /// OnEnable or OnDisable on the enabled behaviours of the object and of its children that follow it;
        /// going inactive stops their coroutines.
        /// </summary>
        internal static void HierarchyActiveChanged(GameObject go, bool active)
        {
            foreach (Behaviour behaviour in go.mComponents.OfType<Behaviour>().ToArray())
            {
                if (behaviour.mDestroyed || go.activeInHierarchy != active)
                {
                    continue;
                }
                if (behaviour.enabled)
                {
                    Send(behaviour, active ? "OnEnable" : "OnDisable");
                }
                if (!active)
                {
                    StopCoroutines(behaviour as MonoBehaviour, null);
                }
            }
            foreach (Transform child in go.transform.mChildren.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    HierarchyActiveChanged(child.gameObject, active);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine { mOwner = owner, mRoutine = routine };
            sCoroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine coroutine in sCoroutines.ToArray())
            {
                if (ReferenceEquals(coroutine.mOwner, owner) && (routine == null || ReferenceEquals(coroutine.mRoutine, routine)))
                {
                    coroutine.mDone = true;
                    sCoroutines.Remove(coroutine);
                }
            }
        }

        /// <summary>
        /// Runs the coroutine to its next yield; one stopped meanwhile is not resumed again.
        /// </summary>
        private static void Advance(Coroutine coroutine)
        {
            bool running = false;
            try
            {
                running = coroutine.mRoutine.MoveNext();
            }
            finally
            {
                if (!running || coroutine.mDone)
                {
                    coroutine.mDone = true;
                    sCoroutines.Remove(coroutine);
                }
            }
            if (!coroutine.mDone)
            {
                WaitForSeconds wait = coroutine.mRoutine.Current as WaitForSeconds;
                coroutine.mResumeFrame = sFrame + 1;
                coroutine.mResumeTime = sTime + (wait != null ? wait.mSeconds : 0f);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay) => sInvokes.Add(new PendingInvoke { Owner = owner, Name = methodName, Due = sTime + delay });

        internal static void CancelInvokes(MonoBehaviour owner, string methodName) => sInvokes.RemoveAll(p => ReferenceEquals(p.Owner, owner) && (methodName == null || p.Name == methodName));

        internal static void QueueDestroy(Object obj)
        {
            if (obj && !(obj is Transform))
            {
                sDestroyQueue.Add(obj);
            }
        }

        /// <summary>
        /// OnDisable where active and enabled, then OnDestroy, over the object (a GameObject: with its
        /// children); then it leaves the scene and its coroutines and Invokes end.
        /// </summary>
        private static void DestroyNow(Object obj)
        {
            GameObject root = obj as GameObject;
            List<GameObject> all = new List<GameObject>();
            List<Component> components = new List<Component>();
            if (root is object)
            {
                CollectHierarchy(root, all);
                components.AddRange(all.SelectMany(go => go.mComponents));
            }
            else if (obj is Component)
            {
                components.Add((Component)obj);
            }
            components.OfType<Behaviour>().Where(b => b.isActiveAndEnabled).ToList().ForEach(b => Send(b, "OnDisable"));
            components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnDestroy"));
            foreach (Component component in components)
            {
                component.mDestroyed = true;
                StopCoroutines(component as MonoBehaviour, null);
                CancelInvokes(component as MonoBehaviour, null);
            }
            if (root is object)
            {
                root.transform.mParent?.mChildren.RemoveAll(child => ReferenceEquals(child, root.transform));
                root.transform.mParent = null;
                all.ForEach(go => go.mDestroyed = true);
                sScene.RemoveAll(go => go.mDestroyed);
            }
            else if (obj is Component)
            {
                ((Component)obj).gameObject.mComponents.RemoveAll(component => ReferenceEquals(component, obj));
            }
            else
            {
                obj.mDestroyed = true;
            }
        }

        private static void CollectHierarchy(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            go.transform.mChildren.ForEach(child => CollectHierarchy(child.gameObject, all));
        }
    }
}
