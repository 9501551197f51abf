// Stand-in for the Unity engine: objects, components and the frame loop that a host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This casts to GameObject, so passing a component throws here, unlike Unity, which
        /// destroys just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            GameObject target = (GameObject)obj;
            Engine.destroys.Add((Engine.Now + t, target.transform, () => Engine.objects.RemoveAll(o => Engine.Under(o.transform, target))));
        }

        /// <summary>
        /// Rotation is ignored and only the original's own components are copied, so children are
        /// left out, unlike Unity, which clones the whole hierarchy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
                clone.components.Add(component.CloneTo(clone));
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CloneTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour)
                behaviour.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        private Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// This is always straight up here, unlike Unity, where it turns with the rotation.
        /// </summary>
        public Vector3 up => new Vector3(0, 1, 0);

        public Vector3 position
        {
            // Only the parent's position is added; Unity also applies the parent's rotation and
            // scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set { Vector3 world = position; parentTransform = value; position = world; }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            // Every yielded value is cast to WaitForSeconds, so yield return null throws here,
            // while Unity waits one frame.
            if (routine.MoveNext())
                Engine.coroutines.Add((Engine.Now + ((WaitForSeconds)routine.Current).seconds, this, () => StartCoroutine(routine)));
        }

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add((Engine.Now + time, this, () =>
            {
                Engine.Send(this, methodName);
                InvokeRepeating(methodName, repeatRate, repeatRate);
            }));
        }
    }

    /// <summary>The host's part: a builder for each scene index, and one call that runs a frame with the keys held.</summary>
    public static class Engine
    {
        public static readonly Dictionary<int, Action> Builders = new Dictionary<int, Action>();
        public static IReadOnlyList<GameObject> Objects => objects;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(double due, Component owner, Action run)> coroutines = new(), invokes = new(), destroys = new();
        internal static int? sceneToLoad;
        private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static int frame;
        internal static double Now => frame * (double)Time.deltaTime;

        public static void Frame(string keys)
        {
            Input.previous = Input.keys;
            Input.keys = keys;
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                objects.Clear();
                Builders[index]();
            }
            List<MonoBehaviour> fresh = All<MonoBehaviour>().Where(b => !b.started).ToList();
            fresh.ForEach(b => { b.started = true; Send(b, "OnEnable"); });
            fresh.ForEach(b => Send(b, "Start"));
            All<MonoBehaviour>().ForEach(b => Send(b, "FixedUpdate"));
            Contacts();
            All<MonoBehaviour>().ForEach(b => Send(b, "Update"));
            RunDue(coroutines);
            RunDue(invokes);
            RunDue(destroys);
            frame++;
        }

        internal static bool Under(Transform t, GameObject root) => t != null && (t.gameObject == root || Under(t.parent, root));

        internal static void Send(Component target, string message, params object[] args) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

        private static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

        private static void RunDue(List<(double due, Component owner, Action run)> timers)
        {
            foreach (var timer in timers.FindAll(t => t.due <= Now + 1e-6))
            {
                timers.Remove(timer);
                if (objects.Contains(timer.owner.gameObject))
                    timer.run();
            }
        }

        private static void Contacts()
        {
            List<Collider2D> all = All<Collider2D>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    Contact(all[i], all[j]);
        }

        private static void Contact(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            bool now = a.gameObject != b.gameObject && Mathf.Abs(pa.x - pb.x) <= (a.size.x + b.size.x) / 2 && Mathf.Abs(pa.y - pb.y) <= (a.size.y + b.size.y) / 2;
            if (now ? !touching.Add((a, b)) : !touching.Remove((a, b)))
                return;
            // Any two colliders can touch here without a Rigidbody2D, unlike Unity. Leaving a
            // trigger sends nothing, where Unity sends OnTriggerExit2D.
            if (a.isTrigger || b.isTrigger)
            {
                if (now)
                {
                    SendAll(a.gameObject, "OnTriggerEnter2D", b);
                    SendAll(b.gameObject, "OnTriggerEnter2D", a);
                }
                return;
            }
            string message = now ? "OnCollisionEnter2D" : "OnCollisionExit2D";
            SendAll(a.gameObject, message, new Collision2D { gameObject = b.gameObject });
            SendAll(b.gameObject, message, new Collision2D { gameObject = a.gameObject });
        }

        private static void SendAll(GameObject target, string message, object arg) =>
            target.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, message, arg));
    }
}
