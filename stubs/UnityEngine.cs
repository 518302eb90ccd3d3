// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour) and its player loop. No registry serves the engine, so this
// renders nothing: it keeps the state that the scripts read back and calls their messages in
// Unity's order. Host is the side that Unity's player would be: it holds the scene, registers
// scenes by name, presses keys, runs frames, and resets everything between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectname;
        internal bool destroyed;

        public virtual string name { get { return objectname; } set { objectname = value; } }

        /// <summary>False for null and for a destroyed object, as in Unity.</summary>
        public static implicit operator bool(Object obj)
        {
            // Only this conversion counts a destroyed object as gone. Here == and != stay plain
            // reference comparisons, while Unity's == also makes a destroyed object equal null.
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        /// <summary>Copies a GameObject, its children and their components into the scene; fields
        /// that pointed into the original point to the copy.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject can be copied here, and the copy's scripts get Awake and Start at
            // the start of the next frame. Unity copies components too and runs Awake during
            // Instantiate.
            GameObject copy = Host.Clone((GameObject)original, map);
            foreach (Object made in map.Values)
            {
                if (made is Component && !(made is Transform))
                {
                    Host.Repoint(made, map);
                }
            }
            // Only the root is moved; copied children keep the original's world positions, where
            // Unity would carry them along with the root.
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // The object goes at once, while Unity waits until the end of the current update loop.
            Host.Destroy(obj);
        }

        public static void Destroy(Object obj, float t)
        {
            Host.destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            Host.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            (obj as GameObject ?? ((Component)obj).gameObject).kept = true;
        }

        /// <summary>The array's element type is the type asked for, so it casts to T[].</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Host.ActiveComponents().Where(type.IsInstanceOfType).ToArray();
            Array typed = Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return (Object[])typed;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.ActiveComponents().OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>This object's components and those of its active children.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>(components.OfType<T>());
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>());
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Awake waits for the next frame here, where Unity calls it during AddComponent on an
        /// active object.
        /// </summary>
        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(required.type.IsInstanceOfType))
                {
                    AddComponent(required.type);
                }
            }
            var component = (Component)Activator.CreateInstance(type);
            component.owner = this;
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method on every MonoBehaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= Host.Send(behaviour, methodName, value);
            }
            if (!received)
            {
                Debug.Log("Error: SendMessage " + methodName + " has no receiver on " + name + "!");
            }
        }

        public static GameObject Find(string name)
        {
            // Only whole names match, while Unity also reads a name with slashes as a path through
            // the hierarchy.
            return Host.ActiveObjects().FirstOrDefault(g => g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag used nowhere gives null here, where Unity throws for a tag that is not
            // defined.
            return Host.ActiveObjects().FirstOrDefault(g => g.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.ActiveObjects().Where(g => g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return owner.components.OfType<T>().ToArray();
        }
    }

    /// <summary>Positions are plain world positions: a parent does not carry its children.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parenttransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parenttransform; }
            set
            {
                if (parenttransform != null)
                {
                    parenttransform.children.Remove(this);
                }
                parenttransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers.x, eulers.y, eulers.z);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>Runs the routine to its first yield at once; the frames resume it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(new Host.Routine { owner = this, steps = routine });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }

    /// <summary>The host side: the scene, the player loop, and what the example and tests drive.</summary>
    public static class Host
    {
        /// <summary>Game time of one frame at time scale 1.</summary>
        public const float Step = 0.02f;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double at;
            public bool endOfFrame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
        static readonly Dictionary<string, int> emptyprefs = new Dictionary<string, int>();
        static string pendingscene;
        static int frame;

        /// <summary>Every exception that a script threw; Unity logs them and goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        internal static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                throw new ArgumentException("Scene '" + name + "' is not registered with the host.");
            }
            pendingscene = name;
        }

        /// <summary>The key counts for Input.GetKeyDown in the next frame only.</summary>
        public static void PressKey(KeyCode key)
        {
            keysPressed.Add(key);
        }

        /// <summary>Keeps the object out of the scene: not found, not updated, only copied.</summary>
        public static void MakePrefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
            {
                MakePrefab(child.gameObject);
            }
        }

        public static void RunSeconds(float seconds)
        {
            RunFrames((int)Math.Round(seconds / Step));
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            if (pendingscene != null)
            {
                string scene = pendingscene;
                pendingscene = null;
                foreach (GameObject go in objects.ToArray())
                {
                    if (!IsKept(go))
                    {
                        Destroy(go);
                    }
                }
                scenes[scene]();
                Debug.Log("Scene " + scene + " loaded");
            }
            AwakeAndStart();
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs once per frame. Unity's default fixed step is also 0.02 s, so
                // at time scale 1 the counts agree, but at other scales Unity runs it more or less
                // often per frame.
                Call("FixedUpdate");
                CheckTriggers();
            }
            Call("Update");
            RunRoutines(false);
            Call("LateUpdate");
            RunRoutines(true);
            foreach (var due in destroys.ToArray())
            {
                if (due.Value <= Time.now + 1e-6)
                {
                    destroys.Remove(due);
                    Destroy(due.Key);
                }
            }
            Time.now += Step * Time.timeScale;
            frame++;
        }

        /// <summary>Empties the scene and sets time, prefs, keys and platform back to a new start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Destroy(go);
            }
            scenes.Clear();
            destroys.Clear();
            routines.Clear();
            touching.Clear();
            keysDown.Clear();
            keysPressed.Clear();
            Exceptions.Clear();
            pendingscene = null;
            frame = 0;
            Time.now = 0;
            Time.timeScale = 1f;
            PlayerPrefs.values.Clear();
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.exceptionReported = null;
            QuitRequested = false;
        }

        public static void LoadPrefs(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.LastIndexOf('=');
                if (eq > 0)
                {
                    PlayerPrefs.values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                }
            }
        }

        public static void SavePrefs(string path)
        {
            File.WriteAllLines(path, PlayerPrefs.values.Select(p => p.Key + "=" + p.Value));
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.Where(g => g.activeInHierarchy).ToArray();
        }

        internal static IEnumerable<Component> ActiveComponents()
        {
            return ActiveObjects().SelectMany(g => g.components.ToArray());
        }

        static bool IsKept(GameObject go)
        {
            return go.kept || (go.transform.parent != null && IsKept(go.transform.parent.gameObject));
        }

        static bool Alive(Component c)
        {
            return !c.destroyed && c.gameObject.activeInHierarchy;
        }

        static void AwakeAndStart()
        {
            bool again = true;
            while (again)
            {
                again = false;
                foreach (MonoBehaviour b in ActiveComponents().OfType<MonoBehaviour>().ToArray())
                {
                    if (!b.awoken && Alive(b))
                    {
                        b.awoken = again = true;
                        Send(b, "Awake", null);
                    }
                }
                foreach (MonoBehaviour b in ActiveComponents().OfType<MonoBehaviour>().ToArray())
                {
                    if (!b.started && b.enabled && Alive(b))
                    {
                        b.started = again = true;
                        Send(b, "Start", null);
                    }
                }
            }
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour b in ActiveComponents().OfType<MonoBehaviour>().ToArray())
            {
                if (b.started && b.enabled && Alive(b))
                {
                    Send(b, message, null);
                }
            }
        }

        /// <summary>Calls the named method, public or private, if the behaviour has it; an
        /// exception it throws is reported, as Unity logs it, and the frame goes on.</summary>
        public static bool Send(MonoBehaviour behaviour, string methodName, object value)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            return true;
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            string where = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Debug.Log("Exception: " + e.GetType().Name + ": " + e.Message + " " + where);
            if (Application.exceptionReported != null)
            {
                Application.exceptionReported(e);
            }
        }

        /// <summary>Boxes of `size` around their objects; a trigger that starts to overlap the
        /// collider of a CharacterController or Rigidbody object gets OnTriggerEnter.</summary>
        static void CheckTriggers()
        {
            Collider[] colliders = ActiveComponents().OfType<Collider>().ToArray();
            var now = new HashSet<KeyValuePair<Collider, Collider>>();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
            {
                foreach (Collider body in colliders)
                {
                    if (body.gameObject == trigger.gameObject
                        || (body.GetComponent<CharacterController>() == null && body.GetComponent<Rigidbody>() == null)
                        || !Overlap(trigger, body))
                    {
                        continue;
                    }
                    var pair = new KeyValuePair<Collider, Collider>(trigger, body);
                    now.Add(pair);
                    if (!touching.Contains(pair) && Alive(trigger) && Alive(body))
                    {
                        // Only the trigger's own scripts get OnTriggerEnter, and no OnTriggerStay
                        // or OnTriggerExit is sent. Unity also sends the message to the other
                        // collider's object.
                        foreach (MonoBehaviour b in trigger.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        {
                            Send(b, "OnTriggerEnter", body);
                        }
                    }
                }
            }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) < (a.size.x + b.size.x) / 2
                && Math.Abs(d.y) < (a.size.y + b.size.y) / 2
                && Math.Abs(d.z) < (a.size.z + b.size.z) / 2;
        }

        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            bool more;
            try
            {
                more = routine.steps.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more)
            {
                return;
            }
            object wait = routine.steps.Current;
            routine.frame = frame;
            routine.endOfFrame = wait is WaitForEndOfFrame;
            routine.at = wait is WaitForSeconds ? Time.now + ((WaitForSeconds)wait).seconds : 0;
            routines.Add(routine);
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine routine in routines.ToArray())
            {
                GameObject go = routine.owner.gameObject;
                if (go != null && go.destroyed)
                {
                    routines.Remove(routine);
                }
                else if (routine.endOfFrame == endOfFrame && (endOfFrame || routine.frame < frame)
                    && Time.now + 1e-6 >= routine.at)
                {
                    Resume(routine);
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj is Component && !(obj is Transform))
            {
                obj.destroyed = true;
                ((Component)obj).gameObject.components.Remove((Component)obj);
                return;
            }
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.transform.parent = null;
            Remove(go);
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        internal static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and unserialized ones too. It shares
                // lists and arrays, except the Object arrays that Repoint replaces, while Unity's
                // copy takes only serialized fields and copies them in depth.
                var made = (Component)Copy(c);
                if (made is MonoBehaviour)
                {
                    ((MonoBehaviour)made).awoken = ((MonoBehaviour)made).started = false;
                }
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childcopy = Clone(child.gameObject, map);
                childcopy.transform.position = child.position;
                childcopy.transform.rotation = child.rotation;
                childcopy.transform.parent = copy.transform;
            }
            return copy;
        }

        static object Copy(object original)
        {
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(original, null);
        }

        /// <summary>Points the copied component's fields that referred into the original at the copy.</summary>
        internal static void Repoint(Object made, Dictionary<Object, Object> map)
        {
            for (Type t = made.GetType(); t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(made);
                    Object mapped;
                    if (value is Object && map.TryGetValue((Object)value, out mapped))
                    {
                        f.SetValue(made, mapped);
                    }
                    else if (value is Object[])
                    {
                        var items = (Object[])((Object[])value).Clone();
                        for (int i = 0; i < items.Length; i++)
                        {
                            if (items[i] != null && map.TryGetValue(items[i], out mapped))
                            {
                                items[i] = mapped;
                            }
                        }
                        f.SetValue(made, items);
                    }
                }
            }
        }
    }
}
