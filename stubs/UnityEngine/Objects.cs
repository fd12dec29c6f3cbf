// Stand-in for the Unity engine (not a rebuild): just what the game's scripts use, run by the host one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string name) { }
    }

    // Fields marked [NonSerialized] are bookkeeping: Instantiate does not copy them.
    public class Object
    {
        [field: NonSerialized]
        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject may be passed; the cast throws for a component, which Unity's
        /// Instantiate accepts by cloning its whole object.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Instantiate((GameObject)original, position, rotation);

        // The active, loaded components of that type.
        public static T[] FindObjectsOfType<T>() where T : Component => Lifecycle.ActiveComponents<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal bool inScene, activeFlag = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new object stays outside the lifecycle until it is loaded or instantiated, so
        /// AddComponent on it calls no Awake; in Unity it joins the scene at once and an added
        /// component wakes immediately.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            AttachComponent(transform);
            all.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf => activeFlag;
        public bool activeInHierarchy => activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public Collider collider => GetComponent<Collider>();
        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            activeFlag = value;
            Lifecycle.Refresh(this);
        }

        public void SetActiveRecursively(bool value)
        {
            transform.Subtree().ToList().ForEach(t => t.gameObject.activeFlag = value);
            Lifecycle.Refresh(this);
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            AttachComponent(c);
            Lifecycle.Refresh(this);
            return c;
        }

        internal void AttachComponent(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            if (components.OfType<MonoBehaviour>().ToArray().Count(c => Lifecycle.Call(c, methodName, value, false)) == 0)
            {
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }

        // "A/B/C" or "/A/B/C" starts at a root named A; a plain name matches any object. Only active objects are found.
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            foreach (GameObject go in all)
            {
                if (parts.Length == 0 || go.name != parts[0] || (path.Contains('/') && go.transform.parent != null))
                {
                    continue;
                }
                Transform t = go.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                {
                    t = t.FindChild(parts[i]);
                }
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    return t.gameObject;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] private GameObject owner;

        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public string tag { get => owner.tag; set => owner.tag = value; }
        public Collider collider => owner.collider;
        public Animation animation => owner.animation;
        public T GetComponent<T>() where T : class => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        private bool enabledFlag = true;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                enabledFlag = value;
                Lifecycle.Check(this as MonoBehaviour);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, onEnabled, started;
        [NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => Lifecycle.StartCoroutine(this, routine);
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Lifecycle.invokes.Add(new Lifecycle.Invocation { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });

        public void StopAllCoroutines()
        {
            coroutines.ForEach(c => c.stopped = true);
            coroutines.Clear();
        }
    }

    // World position = parent.position + parent.rotation * localPosition; scale does not reach children.
    public class Transform : Component
    {
        [NonSerialized] private Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;
        public int GetChildCount() => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name) => children.Find(c => c.name == name);

        // Keeps the world position and rotation, like Unity.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (Subtree().Contains(value))
                {
                    return;
                }
                Vector3 pos = position;
                Quaternion rot = rotation;
                SetParentRaw(value);
                position = pos;
                rotation = rot;
                Lifecycle.Refresh(gameObject);
            }
        }

        public Vector3 position
        {
            // The parent's scale is left out of the world position here, while Unity scales
            // localPosition by it first.
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        // Angles in radians.
        public void RotateAroundLocal(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle * 180f / Mathf.PI, axis);
        public void RotateAround(Vector3 axis, float angle) => rotation = Quaternion.AngleAxis(angle * 180f / Mathf.PI, axis) * rotation;

        internal void SetParentRaw(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        // This transform and all below it, parents first.
        internal IEnumerable<Transform> Subtree() => children.ToArray().SelectMany(c => c.Subtree()).Prepend(this);
    }

    // An axis-aligned box for trigger tests.
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }

    public class Rigidbody : Component { }

    [Serializable]
    public class Material
    {
        public Vector2 mainTextureOffset;

        /// <summary>
        /// The name is ignored and the main offset always changes; Unity changes the offset of the
        /// named texture property only.
        /// </summary>
        public void SetTextureOffset(string name, Vector2 offset) => mainTextureOffset = offset;
    }

    public class Renderer : Component
    {
        private Material materialValue;

        public Material material => materialValue ??= new Material();
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Only prints the object's name here; Unity plays the source's clip.
        /// </summary>
        public void Play() => Console.WriteLine("sound: " + name);
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        [NonSerialized] private Dictionary<string, AnimationState> states;

        /// <summary>
        /// Any name gets a state here, made on first use; Unity gives null for a clip the Animation
        /// does not hold.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                states ??= new Dictionary<string, AnimationState>();
                return states.TryGetValue(name, out AnimationState state) ? state : states[name] = new AnimationState();
            }
        }

        /// <summary>
        /// Play and Stop do nothing here; Unity starts or stops the named clip.
        /// </summary>
        public void Play(string name) { }
        public void Stop(string name) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done, stopped;
        internal int lastFrame;
        internal float resumeAt;
        internal Coroutine waitingFor, waiter;
    }
}
