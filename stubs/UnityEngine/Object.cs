// A stand-in for the Unity engine (not Unity's code): the object model. Objects, game objects,
// components and behaviours, with the lifecycle that the frame loop in Host.cs drives.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static long nextOrder;
        internal long order = nextOrder++;
        internal bool destroyed;
        /// <summary>Destroyed this frame: still there until the frame ends, but it gets no more updates.</summary>
        internal bool pending;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        internal void Renumber() { order = nextOrder++; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
        public override int GetHashCode() { return order.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj, float t = 0) { if (!IsNull(obj)) Host.DestroyLater(obj, t); }
        public static void DontDestroyOnLoad(Object obj)
        {
            // A child object or component marks its whole root as kept here, whereas Unity applies
            // DontDestroyOnLoad only to root objects and warns for any other.
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (!IsNull(go)) go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false, Vector3.zero, Quaternion.identity); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, false, Vector3.zero, Quaternion.identity); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, true, position, rotation); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.Live())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T && !(c is Behaviour b && !b.enabled)) return (T)(object)c;
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    /// <summary>
    /// The type argument is dropped and AddComponent never reads this attribute, so required
    /// components are not added alongside, unlike Unity, which adds them with the component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keep;
        internal string scene;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            scene = Host.activeScene;
            Host.Register(this);
            AddComponentQuiet(typeof(Transform));
            foreach (Type t in types) AddComponent(t);
        }

        /// <summary>The host's way of making an object already under a parent, so that it never wakes on its own.</summary>
        public GameObject(string name, Transform parent, bool isUi = false)
        {
            this.name = name;
            scene = Host.activeScene;
            Host.Register(this);
            AddComponentQuiet(isUi ? typeof(RectTransform) : typeof(Transform));
            if (parent != null) transform.SetParent(parent, false);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// Any string is compared as it stands, while Unity reports an error when the tag is not
        /// defined in its tag list.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            if (!value && was) Host.Deactivating(this);
            active = value;
            if (value && activeInHierarchy) Host.Wake(this);
        }

        internal Component AddComponentQuiet(Type t)
        {
            if (t == typeof(RectTransform) && components.Count > 0 && !(components[0] is RectTransform))
            {
                // A UI object's transform is a RectTransform in place of the plain one.
                RectTransform rt = new RectTransform();
                rt.CopyFrom((Transform)components[0]);
                rt.gameObject = this;
                components[0] = rt;
                return rt;
            }
            // Any type is created and appended, even a second Transform, which Unity refuses to
            // add.
            Component c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            Cloner.InitSerialized(c);
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type t)
        {
            Component c = AddComponentQuiet(t);
            if (activeInHierarchy) Host.Wake(this);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components) if (c is T t && !c.destroyed) list.Add(t);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, list);
        }
        /// <summary>
        /// Inactive objects on the way up are searched too, unlike Unity, whose default call looks
        /// only at active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed) Host.Call(mb, methodName, value);
        }
        public void BroadcastMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            SendMessage(methodName, value);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, value);
        }

        /// <summary>The active object of that name, or of that path ("Parent/Child").</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.Live())
            {
                if (!go.activeInHierarchy) continue;
                string path = go.transform.Path();
                if (go.name == name || path == name || path.EndsWith("/" + name)) return go;
            }
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Host.Live()) if (go.activeInHierarchy && go.tag == tag) list.Add(go);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
        public void BroadcastMessage(string methodName, object value = null) { gameObject.BroadcastMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && awoken && !destroyed && gameObject.activeInHierarchy)
                    Host.Call(mb, value ? "OnEnable" : "OnDisable", null);
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, time = Host.now + time, rate = -1 }); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, time = Host.now + time, rate = repeatRate }); }
        public void CancelInvoke() { Host.invokes.RemoveAll(i => i.owner == (object)this); }
        public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }
        public bool IsInvoking(string methodName) { return Host.invokes.Exists(i => i.owner == (object)this && i.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.Start(new Coroutine(this, routine, null)); }
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            IEnumerator routine = Host.Call(this, methodName, value, false) as IEnumerator;
            return routine == null ? null : Host.Start(new Coroutine(this, routine, methodName));
        }
        public void StopCoroutine(string methodName) { foreach (Coroutine c in Host.coroutines) if (c.owner == (object)this && c.method == methodName) c.done = true; }
        public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in Host.coroutines) if (c.owner == (object)this && c.routine == routine) c.done = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopAllCoroutines() { foreach (Coroutine c in Host.coroutines) if (c.owner == (object)this) c.done = true; }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal object waiting;
        internal long resumeFrame;
        internal double resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            this.owner = owner;
            this.routine = routine;
            this.method = method;
            stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
