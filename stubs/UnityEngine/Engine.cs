// Stand-in for the Unity player loop (not a rebuild): loading, frames, messages, coroutines, triggers and Instantiate, driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    // Only in the stand-in: the host loads its scene with Load and steps it with Frame.
    public static class Engine
    {
        // Objects take part in the lifecycle only once loaded (or instantiated).
        public static void Load(params GameObject[] roots)
        {
            Array.ForEach(roots, Lifecycle.MarkInScene);
            Array.ForEach(roots, Lifecycle.Refresh);
        }

        public static void Frame(float frameTime)
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += frameTime;
            Time.frameCount++;
            Lifecycle.Triggers();
            List<MonoBehaviour> live = Lifecycle.ActiveComponents<MonoBehaviour>().Where(mb => mb.enabled).ToList();
            foreach (MonoBehaviour mb in live.Where(mb => !mb.started && Lifecycle.IsLive(mb)))
            {
                mb.started = true;
                // A Start written as an IEnumerator never runs its body here, because the returned
                // routine is dropped; Unity runs such a Start as a coroutine.
                Lifecycle.Call(mb, "Start", null, true);
            }
            foreach (MonoBehaviour mb in live.Where(mb => mb.started && Lifecycle.IsLive(mb)))
            {
                Lifecycle.Call(mb, "Update", null, true);
            }
            Lifecycle.AdvanceCoroutines();
            Lifecycle.RunInvokes();
        }

        // Clears all static state of the stand-ins.
        public static void Reset()
        {
            GameObject.all.Clear();
            Lifecycle.running.Clear();
            Lifecycle.invokes.Clear();
            Lifecycle.touching.Clear();
            Time.Reset();
            PlayerPrefs.DeleteAll();
            Input.touches = new Touch[0];
            Social.Reset();
            Random.seed = 0;
            Application.isQuitting = false;
            global::Adunion4Unity.Reset();
        }
    }

    internal static class Lifecycle
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due, repeat;
        }

        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        private static readonly Dictionary<(Type, string), (MethodInfo, Type)> methods = new Dictionary<(Type, string), (MethodInfo, Type)>();

        internal static void MarkInScene(GameObject root) => root.transform.Subtree().ToList().ForEach(t => t.gameObject.inScene = true);

        internal static bool IsLive(MonoBehaviour mb) => mb.enabled && mb.onEnabled && mb.gameObject.activeInHierarchy;

        internal static List<T> ActiveComponents<T>() where T : Component =>
            GameObject.all.Where(go => go.inScene && go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToList();

        // Re-checks each behaviour of the subtree right before its turn, since each message may change the others.
        internal static void Refresh(GameObject go) =>
            go.transform.Subtree().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList().ForEach(Check);

        internal static void Check(MonoBehaviour mb)
        {
            GameObject go = mb?.gameObject;
            if (go == null || !go.inScene)
            {
                return;
            }
            if (!mb.awoken && go.activeInHierarchy)
            {
                mb.awoken = true;
                Call(mb, "Awake", null, true);
            }
            bool on = mb.enabled && go.activeInHierarchy;
            if (on != mb.onEnabled)
            {
                mb.onEnabled = on;
                Call(mb, on ? "OnEnable" : "OnDisable", null, true);
            }
            if (!go.activeInHierarchy)
            {
                mb.StopAllCoroutines();
            }
        }

        // Calls a method by name (any visibility); a one-parameter method gets arg. Returns whether there was one.
        internal static bool Call(object target, string name, object arg, bool noArgsOnly)
        {
            (Type, string) key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out (MethodInfo method, Type parameter) found))
            {
                for (Type t = key.Item1; t != null && found.method == null; t = t.BaseType)
                {
                    MethodInfo m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition);
                    found = (m, m?.GetParameters().FirstOrDefault()?.ParameterType);
                }
                methods[key] = found;
            }
            Type pt = found.parameter;
            if (found.method == null || (noArgsOnly && pt != null))
            {
                return false;
            }
            try
            {
                found.method.Invoke(target, pt == null ? null : new[] { arg ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) });
            }
            catch (TargetInvocationException e)
            {
                // The exception goes on to the host and ends the whole frame; Unity logs an
                // exception thrown by a message and goes on with the remaining scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        // Runs the routine to its first yield at once; like Unity, refuses on an inactive object.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = owner };
            if (owner.gameObject.inScene && !owner.gameObject.activeInHierarchy)
            {
                Console.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            owner.coroutines.Add(c);
            running.Add(c);
            Step(c);
            return c;
        }

        private static void Step(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            c.waitingFor = null;
            c.resumeAt = 0;
            bool more = c.routine.MoveNext();
            if (c.stopped)
            {
                return;
            }
            if (!more)
            {
                c.done = true;
                c.owner.coroutines.Remove(c);
                if (c.waiter != null && !c.waiter.stopped && c.waiter.waitingFor == c)
                {
                    Step(c.waiter);
                }
            }
            else if (c.routine.Current is WaitForSeconds wait)
            {
                c.resumeAt = Time.time + wait.seconds;
            }
            else if (c.routine.Current is Coroutine other && !other.done)
            {
                c.waitingFor = other;
                other.waiter = c;
            }
        }

        // A coroutine moves at most once a frame, so one started this frame waits for the next.
        internal static void AdvanceCoroutines()
        {
            foreach (Coroutine c in running.ToArray().Where(c => !c.done && !c.stopped && c.waitingFor == null && c.lastFrame < Time.frameCount && Time.time >= c.resumeAt))
            {
                Step(c);
            }
            running.RemoveAll(c => c.done || c.stopped);
        }

        internal static void RunInvokes()
        {
            foreach (Invocation inv in invokes.ToArray().Where(inv => inv.due <= Time.time))
            {
                inv.due += inv.repeat;
                if (inv.repeat <= 0)
                {
                    invokes.Remove(inv);
                }
                Call(inv.owner, inv.method, null, true);
            }
        }

        // Axis-aligned boxes, tested for each object with a Rigidbody; a pair fires on the first frame it overlaps.
        internal static void Triggers()
        {
            List<Collider> colliders = ActiveComponents<Collider>().Where(c => c.enabled).ToList();
            // Any two overlapping boxes form a pair, since there is no trigger flag to check,
            // while Unity sends OnTriggerEnter only when one collider of the pair is a trigger.
            List<(Collider, Collider)> pairs = (
                from i in Enumerable.Range(0, colliders.Count)
                where colliders[i].GetComponent<Rigidbody>() != null
                from j in Enumerable.Range(0, colliders.Count)
                where colliders[i].gameObject != colliders[j].gameObject && Overlap(colliders[i], colliders[j])
                select i < j ? (colliders[i], colliders[j]) : (colliders[j], colliders[i])).Distinct().ToList();
            List<(Collider, Collider)> entered = pairs.Where(pair => !touching.Contains(pair)).ToList();
            touching = new HashSet<(Collider, Collider)>(pairs);
            // Only OnTriggerEnter is sent here; Unity also sends OnTriggerStay while a pair
            // overlaps and OnTriggerExit when it parts.
            foreach ((Collider a, Collider b) in entered)
            {
                SendTrigger(a.gameObject, b);
                SendTrigger(b.gameObject, a);
            }
        }

        /// <summary>
        /// Size and center ignore both transforms' scale and rotation here, whereas Unity's box
        /// colliders scale and turn with their transforms.
        /// </summary>
        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position + a.center - b.transform.position - b.center;
            Vector3 e = (a.size + b.size) / 2;
            return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
        }

        private static void SendTrigger(GameObject go, Collider other)
        {
            // Disabled behaviours get no OnTriggerEnter here; Unity sends trigger messages to
            // disabled behaviours as well.
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray().Where(IsLive))
            {
                Call(mb, "OnTriggerEnter", other, false);
            }
        }
    }

    // Deep copy of a GameObject tree; references into the tree point to the copies.
    internal static class Cloner
    {
        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject copy = CopyTree(original.transform, null, map, sources);
            foreach (Component source in sources)
            {
                for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    // Every field that is neither [NonSerialized] nor a delegate is copied,
                    // private ones included; Unity's Instantiate copies only public and
                    // [SerializeField] fields, so other private fields start from their initial
                    // values.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Where(f => !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType)))
                    {
                        f.SetValue(map[source], Remap(f.GetValue(source), map));
                    }
                }
            }
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            Lifecycle.MarkInScene(copy);
            Lifecycle.Refresh(copy);
            return copy;
        }

        private static GameObject CopyTree(Transform t, Transform parent, Dictionary<object, object> map, List<Component> sources)
        {
            // The copy keeps the original's name here; Unity appends "(Clone)" to the root's name.
            GameObject go = new GameObject(t.name) { tag = t.tag, activeFlag = t.gameObject.activeFlag };
            go.transform.SetParentRaw(parent);
            go.transform.localPosition = t.localPosition;
            go.transform.localRotation = t.localRotation;
            go.transform.localScale = t.localScale;
            map[t.gameObject] = go;
            map[t] = go.transform;
            foreach (Component c in t.gameObject.components.Where(c => !(c is Transform)))
            {
                Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                go.AttachComponent(made);
                map[c] = made;
                sources.Add(c);
            }
            t.children.ForEach(child => CopyTree(child, go.transform, map, sources));
            return go;
        }

        // Arrays and lists are copied element by element; [Serializable] game classes are cloned shallowly.
        private static object Remap(object value, Dictionary<object, object> map)
        {
            object copy = null;
            if (value == null || map.TryGetValue(value, out copy))
            {
                return copy;
            }
            Type t = value.GetType();
            if (value is IList source && (t.IsSZArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))))
            {
                Array made = Array.CreateInstance(t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0], source.Count);
                Array.Copy(source.Cast<object>().Select(item => Remap(item, map)).ToArray(), made, source.Count);
                return t.IsArray ? made : Activator.CreateInstance(t, made);
            }
            bool cloneable = !(value is Object) && !t.IsValueType && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly;
            return cloneable ? memberwiseClone.Invoke(value, null) : value;
        }
    }
}
