// A stand-in for the Unity engine (not Unity's code): the frame loop and the host's handle on it.
// The host (the example, or a test) registers scene builders, sets the input and the object under
// the pointer, and runs frames; each frame runs the lifecycle in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double time;
            public float rate;
        }

        /// <summary>Game time of one frame, in seconds.</summary>
        public const float FrameTime = 0.02f;

        static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static readonly HashSet<KeyValuePair<Component, Component>> touching = new HashSet<KeyValuePair<Component, Component>>();
        internal static string activeScene = string.Empty;
        static string pendingScene;
        static long frame;
        internal static double now;
        static GameObject hovered, pressed, uiHovered, uiPressed;

        /// <summary>The object under the pointer, named by the host in place of a physics ray.</summary>
        public static GameObject pointer;
        public static bool quitRequested;

        public static long frameCount { get { return frame; } }
        public static string ActiveScene { get { return activeScene; } }

        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

        /// <summary>Drops every object, timer and input: a fresh engine for the next run in the same process.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); operations.Clear(); touching.Clear();
            activeScene = string.Empty; pendingScene = null; frame = 0; now = 0;
            hovered = pressed = uiHovered = uiPressed = pointer = null;
            quitRequested = false;
            Input.Reset();
            Application.Reset();
            Time.timeScale = 1;
            Screen.SetResolution(1920, 1080, true);
        }

        /// <summary>Loads a scene at once: every object not kept is destroyed and the scene's builder runs.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go);
            objects.RemoveAll(o => o.destroyed);
            activeScene = name;
            Action builder;
            if (builders.TryGetValue(name, out builder)) builder();
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        public static void Run(int frames) { for (int i = 0; i < frames && !quitRequested; i++) Frame(); }

        public static void RunSeconds(float seconds) { Run((int)Math.Ceiling(seconds / FrameTime - 1e-4)); }

        /// <summary>Sends OnApplicationFocus to every active script.</summary>
        public static void Focus(bool focus) { SendAll("OnApplicationFocus", focus); }

        public static void Frame()
        {
            frame++;
            // Game time advances 0.02 s per frame regardless of Time.timeScale; frame 50, for
            // example, is time 1.0. Invoke delays and WaitForSeconds use this same unscaled clock,
            // whereas Unity scales them by timeScale.
            now = Math.Round(frame * (double)FrameTime, 6);
            Time.time = (float)now;
            Input.BeginFrame();
            RunStarts();
            ForAll("FixedUpdate");
            Triggers();
            PointerEvents();
            RunStarts();
            ForAll("Update");
            RunInvokes();
            RunCoroutines();
            ForAll("LateUpdate");
            ForAll("OnGUI");
            RunDestroys();
            RunOperations();
            if (pendingScene != null) LoadScene(pendingScene);
            Input.EndFrame();
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        /// <summary>The objects at the top of the hierarchy, in creation order.</summary>
        public static List<GameObject> Roots()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Live()) if (go.transform.parent == null) list.Add(go);
            return list;
        }

        /// <summary>Every live object, in creation order.</summary>
        public static IEnumerable<GameObject> Live()
        {
            foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go;
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.destroyed) yield return mb;
        }

        static void ForAll(string method)
        {
            foreach (MonoBehaviour mb in Running())
                if (!mb.destroyed && !mb.pending && !mb.gameObject.pending && mb.enabled && mb.gameObject.activeInHierarchy && Find(mb.GetType(), method, 0) != null)
                    Call(mb, method, null);
        }

        internal static void SendAll(string method, object value)
        {
            foreach (MonoBehaviour mb in Running()) Call(mb, method, value);
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Running())
            {
                if (mb.started || mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                mb.started = true;
                IEnumerator routine = Call(mb, "Start", null, false) as IEnumerator;
                if (routine != null) Start(new Coroutine(mb, routine, "Start"));
            }
        }

        /// <summary>Runs Awake, then OnEnable, for the scripts under go that are now active, in creation order.</summary>
        internal static void Wake(GameObject go)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            CollectActive(go, list);
            list.Sort((a, b) => a.order.CompareTo(b.order));
            foreach (MonoBehaviour mb in list)
            {
                if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake", null);
                }
                if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null);
            }
        }

        static void CollectActive(GameObject go, List<MonoBehaviour> list)
        {
            if (!go.active || go.destroyed) return;
            foreach (Component c in go.components) if (c is MonoBehaviour mb && !mb.destroyed) list.Add(mb);
            foreach (Transform t in go.transform.children.ToArray()) CollectActive(t.gameObject, list);
        }

        /// <summary>Runs OnDisable for the scripts under go that stop being active, and stops their coroutines.</summary>
        internal static void Deactivating(GameObject go)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            CollectActive(go, list);
            foreach (MonoBehaviour mb in list)
            {
                foreach (Coroutine c in coroutines) if (c.owner == (object)mb) c.done = true;
                if (mb.awoken && mb.enabled) Call(mb, "OnDisable", null);
            }
        }

        internal static void DestroyLater(Object obj, float t)
        {
            if (t <= 0) obj.pending = true;
            destroys.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
            {
                if (d.Value > now + 1e-6) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            objects.RemoveAll(o => o.destroyed);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Deactivating(go);
                DestroyTree(go);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                if (hovered == go) hovered = null;
                return;
            }
            Component c = obj as Component;
            if (c is MonoBehaviour mb)
            {
                if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable", null);
                if (mb.awoken) Call(mb, "OnDestroy", null);
            }
            if (c != null) c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy", null);
            foreach (Transform t in go.transform.children.ToArray()) DestroyTree(t.gameObject);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.time > now + 1e-6 || !invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.rate > 0) i.time += i.rate; else invokes.Remove(i);
                Call(i.owner, i.method, null);
            }
        }

        internal static Coroutine Start(Coroutine c)
        {
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (frame < c.resumeFrame || now + 1e-6 < c.resumeTime) continue;
                if (c.waiting is AsyncOperation op && !op.isDone) continue;
                if (c.waiting is Coroutine other && !other.done) continue;
                Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waiting = y;
                c.resumeFrame = frame + 1;
                // Any other yielded value, WaitForEndOfFrame included, resumes on the next frame.
                // Unity resumes WaitForEndOfFrame at the end of the same frame.
                c.resumeTime = y is WaitForSeconds w ? now + w.seconds : 0;
                return;
            }
        }

        static void RunOperations()
        {
            foreach (AsyncOperation op in operations.ToArray())
            {
                // An async load takes two frames at most here: the first lifts progress to 0.9,
                // and the next loads the scene if activation is allowed. In Unity the time depends
                // on the scene.
                if (op.progress < 0.9f) { op.progress = 0.9f; continue; }
                if (!op.allowSceneActivation) continue;
                operations.Remove(op);
                op.progress = 1;
                op.isDone = true;
                LoadScene(op.scene);
            }
        }

        static void Triggers()
        {
            List<Component> colliders = new List<Component>();
            foreach (GameObject go in Live())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if ((c is Collider || c is Collider2D) && ((Behaviour)c).enabled) colliders.Add(c);
            bool[] listens = colliders.ConvertAll(Listens).ToArray();
            HashSet<KeyValuePair<Component, Component>> now2 = new HashSet<KeyValuePair<Component, Component>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                Component a = colliders[i];
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Component b = colliders[j];
                    // Trigger messages are sent here without any Rigidbody and whatever the
                    // colliders' isTrigger flags are, as long as either object has a trigger
                    // handler. Unity needs a Rigidbody on one of the pair and isTrigger on one of
                    // them, and otherwise sends collision messages.
                    if ((a is Collider2D) != (b is Collider2D) || (!listens[i] && !listens[j])) continue;
                    if (Overlap(a, b)) now2.Add(new KeyValuePair<Component, Component>(a, b));
                }
            }
            foreach (KeyValuePair<Component, Component> p in now2)
                Touch(p, touching.Contains(p) ? "Stay" : "Enter");
            foreach (KeyValuePair<Component, Component> p in new List<KeyValuePair<Component, Component>>(touching))
                if (!now2.Contains(p) && !p.Key.destroyed && !p.Value.destroyed) Touch(p, "Exit");
            touching.Clear();
            touching.UnionWith(now2);
        }

        static bool Listens(Component c)
        {
            string suffix = c is Collider2D ? "2D" : "";
            foreach (Component o in c.gameObject.components)
                if (o is MonoBehaviour && (Find(o.GetType(), "OnTriggerEnter" + suffix, 1) != null || Find(o.GetType(), "OnTriggerStay" + suffix, 1) != null || Find(o.GetType(), "OnTriggerExit" + suffix, 1) != null))
                    return true;
            return false;
        }

        static void Touch(KeyValuePair<Component, Component> p, string kind)
        {
            string method = "OnTrigger" + kind + (p.Key is Collider2D ? "2D" : "");
            p.Key.gameObject.SendMessage(method, p.Value);
            p.Value.gameObject.SendMessage(method, p.Key);
        }

        static bool Overlap(Component a, Component b)
        {
            Vector3 ca, sa, cb, sb;
            Box(a, out ca, out sa);
            Box(b, out cb, out sb);
            bool flat = a is Collider2D;
            // Boxes are compared along the world axes, so rotation is ignored, and any collider
            // that is not a box counts as a unit box scaled by its transform.
            return Math.Abs(ca.x - cb.x) * 2 < sa.x + sb.x && Math.Abs(ca.y - cb.y) * 2 < sa.y + sb.y
                && (flat || Math.Abs(ca.z - cb.z) * 2 < sa.z + sb.z);
        }

        static void Box(Component c, out Vector3 center, out Vector3 size)
        {
            Vector3 scale = c.transform.lossyScale;
            Vector3 s = c is BoxCollider2D b2 ? (Vector3)b2.size : c is BoxCollider b3 ? b3.size : Vector3.one;
            Vector3 o = c is BoxCollider2D o2 ? (Vector3)o2.offset : c is BoxCollider o3 ? o3.center : Vector3.zero;
            center = c.transform.position + Vector3.Scale(o, scale);
            size = Vector3.Scale(s, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)));
        }

        static bool HasCollider(GameObject go)
        {
            foreach (Component c in go.components)
                if ((c is Collider || c is Collider2D) && ((Behaviour)c).enabled) return true;
            return false;
        }

        static void PointerEvents()
        {
            GameObject over = pointer != null && pointer.activeInHierarchy && HasCollider(pointer) ? pointer : null;
            if (over != hovered)
            {
                if (hovered != null) hovered.SendMessage("OnMouseExit");
                hovered = over;
                if (over != null) over.SendMessage("OnMouseEnter");
            }
            if (hovered != null) hovered.SendMessage("OnMouseOver");
            if (hovered != null && Input.GetMouseButtonDown(0)) { pressed = hovered; hovered.SendMessage("OnMouseDown"); }
            if (pressed != null && Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0)) pressed.SendMessage("OnMouseDrag");
            // OnMouseUpAsButton is never sent, unlike Unity, which sends it when the button is
            // released over the object that was pressed.
            if (pressed != null && Input.GetMouseButtonUp(0)) { GameObject p = pressed; pressed = null; p.SendMessage("OnMouseUp"); }

            GameObject ui = pointer != null && pointer.activeInHierarchy ? pointer : null;
            if (ui != uiHovered)
            {
                if (uiHovered != null && uiHovered.activeInHierarchy) SendPointer("exit", uiHovered);
                uiHovered = ui;
                // Enter and exit go only to the first object up the parents that handles them.
                // Unity sends them to every object up to the common ancestor of the old and new
                // targets.
                if (ui != null) SendPointer("enter", ui);
            }
            if (ui != null)
                for (int b = 0; b < 2; b++)
                {
                    if (Input.GetMouseButtonDown(b)) { SendPointer("down", ui, b); uiPressed = ui; }
                    if (Input.GetMouseButtonUp(b))
                    {
                        SendPointer("up", ui, b);
                        if (b == 0 && uiPressed == ui) SendPointer("click", ui, b);
                    }
                }
        }

        /// <summary>
        /// Sends a UI pointer event (down, up, enter, exit, click) to the first object from go up its parents
        /// that handles it; false where none does.
        /// </summary>
        public static bool SendPointer(string kind, GameObject go, int button = 0)
        {
            EventSystems.PointerEventData data = new EventSystems.PointerEventData { position = Input.mousePosition, button = (EventSystems.PointerEventData.InputButton)button, pointerEnter = go };
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                bool handled = false;
                foreach (Component c in t.gameObject.components.ToArray())
                {
                    try
                    {
                        if (kind == "down" && c is EventSystems.IPointerDownHandler d) { d.OnPointerDown(data); handled = true; }
                        else if (kind == "up" && c is EventSystems.IPointerUpHandler u) { u.OnPointerUp(data); handled = true; }
                        else if (kind == "enter" && c is EventSystems.IPointerEnterHandler e) { e.OnPointerEnter(data); handled = true; }
                        else if (kind == "exit" && c is EventSystems.IPointerExitHandler x) { x.OnPointerExit(data); handled = true; }
                        else if (kind == "click" && c is EventSystems.IPointerClickHandler k) { k.OnPointerClick(data); handled = true; }
                    }
                    catch (Exception ex) { Debug.LogException(ex); handled = true; }
                }
                if (handled) return true;
            }
            return false;
        }

        internal static MethodInfo Find(Type type, string name, int args)
        {
            Dictionary<string, MethodInfo> map;
            if (!methods.TryGetValue(type, out map)) methods[type] = map = new Dictionary<string, MethodInfo>();
            string key = name + "/" + args;
            MethodInfo m;
            if (map.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
            map[key] = m;
            return m;
        }

        /// <summary>
        /// Calls a script's method by name, private ones included, with one argument or none; an
        /// exception is logged and the loop goes on. A coroutine method is started when start is set.
        /// </summary>
        internal static object Call(MonoBehaviour mb, string name, object value, bool start = true)
        {
            MethodInfo m = value != null ? Find(mb.GetType(), name, 1) ?? Find(mb.GetType(), name, 0) : Find(mb.GetType(), name, 0) ?? Find(mb.GetType(), name, 1);
            if (m == null) return null;
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { value ?? DefaultOf(m.GetParameters()[0]) };
            object result;
            try { result = m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            catch (ArgumentException e) { Debug.LogException(e); return null; }
            if (start && result is IEnumerator routine && !mb.destroyed) Start(new Coroutine(mb, routine, name));
            return result;
        }

        static object DefaultOf(ParameterInfo p)
        {
            if (p.HasDefaultValue) return p.DefaultValue;
            return p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null;
        }
    }
}
