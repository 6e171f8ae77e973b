// Stand-in for the Unity engine (UnityEngine): not the engine, only the objects, components and
// lifecycle that the game's scripts call, run by Engine's fixed frames. Written from those calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static Object Alive(Object o) => (object)o == null || o.destroyed ? null : o;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(Alive(a), Alive(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o) != null;
        public override bool Equals(object o) => o is Object u ? this == u : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) => Engine.destroying.Add(o);
        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
        public static T FindObjectOfType<T>() where T : Component =>
            Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            // Every object gets a RectTransform in this stub, unlike Unity, where only UI objects
            // have one and others get a plain Transform.
            transform = Add(new RectTransform());
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            var before = Engine.ActiveTree(this);
            active = value;
            Engine.Toggled(before, Engine.ActiveTree(this));
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T());
        T Add<T>(T c) where T : Component { c.gameObject = this; c.name = name; components.Add(c); return c; }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public bool CompareTag(string t) => tag == t;
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string t) => Engine.objects.FirstOrDefault(g => g.tag == t && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public bool CompareTag(string t) => gameObject.CompareTag(t);
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken, started;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string method, float time) => InvokeRepeating(method, time, -1);
        public void InvokeRepeating(string method, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Engine.now + time, every = repeatRate });
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == (object)this);
        public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == method);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(IEnumerator routine) => Engine.coroutines.RemoveAll(c => c.routine == routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress;
        public bool isDone => progress >= 1f;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        Func<bool> ready = () => true;

        internal void Step()
        {
            if (!ready()) return;
            if (!routine.MoveNext()) { Engine.coroutines.Remove(this); return; }
            int frame = Engine.frame;
            double until = Engine.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            var load = routine.Current as AsyncOperation;
            // Any yield other than an AsyncOperation or a WaitForSeconds, a nested Coroutine
            // included, waits one frame in this stub. Unity waits for a yielded Coroutine to
            // finish.
            ready = load != null ? () => load.isDone : routine.Current is WaitForSeconds ? () => Engine.now >= until - 1e-6 : () => Engine.frame > frame;
        }
    }

    public class Transform : Component
    {
        Transform p;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => p;
            // Only localPosition is kept, so the world position moves with the new parent. Unity's
            // parent setter keeps the world position instead.
            set { p?.children.Remove(this); p = value; p?.children.Add(this); }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 position
        {
            // The parent's scale is left out in this stub, whereas in Unity it also stretches the
            // child's world position.
            get => p == null ? localPosition : p.position + p.rotation * localPosition;
            set => localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
        }
        public Quaternion rotation
        {
            get => p == null ? localRotation : p.rotation * localRotation;
            set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
        }
        public Vector3 forward => rotation * Vector3.forward;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Collider : Behaviour
    {
        /// <summary>
        /// The box size comes from localScale alone in this stub, ignoring the rotation, the
        /// parent's scale and the collider's own center and size that Unity uses.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Animator : Behaviour
    {
        public string lastTrigger;
        public void SetTrigger(string name) => lastTrigger = name;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
    }

    public class Sprite : Object { }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime => Engine.FrameTime * timeScale;
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class MultilineAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
