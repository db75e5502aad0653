// Stand-in for the Unity engine: the frame loop, coroutines, Instantiate and Destroy, time and input,
// with the host entries Engine.Step, Engine.Set and Engine.Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static long frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long readyFrame;
            public double wait;
        }

        // Runs one frame: destroys asked for between frames, Awake, Start, FixedUpdate, Update, agents,
        // due coroutines, LateUpdate, destroys.
        public static void Step(float seconds)
        {
            FlushDestroys();
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            // Awake and then Start come at the next Step for a newly active behaviour, unlike
            // Unity, which calls Awake inside AddComponent, Instantiate or activation.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                if (Live(b)) { b.awoken = true; Call(b, "Awake"); }
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started))
            {
                if (Live(b) && b.enabled) { b.started = true; Call(b, "Start"); }
            }
            // FixedUpdate runs exactly once per Step unless time is frozen; Unity runs it on a
            // fixed timestep, so zero or several times in a frame.
            if (Time.timeScale != 0) Run("FixedUpdate");
            Run("Update");
            foreach (Component c in objects.ToList().SelectMany(g => g.components.ToList()))
            {
                if (!c.destroyed && c.gameObject.activeInHierarchy) c.EngineUpdate();
            }
            RunCoroutines();
            Run("LateUpdate");
            FlushDestroys();
            Input.EndFrame();
        }

        // Sets a field as the Inspector would, private [SerializeField] fields included.
        public static void Set(object target, string field, object value)
        {
            FieldInfo info = Fields(target.GetType()).FirstOrDefault(f => f.Name == field)
                ?? throw new MissingFieldException(target.GetType().Name, field);
            if (value is IConvertible && info.FieldType.IsPrimitive) value = Convert.ChangeType(value, info.FieldType);
            info.SetValue(target, value);
        }

        // Clears the objects, time, input and scene, for the next run.
        public static void Reset()
        {
            foreach (GameObject go in objects) MarkDestroyed(go);
            objects.Clear();
            pendingDestroy.Clear();
            routines.Clear();
            frame = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.Reset();
            SceneManagement.SceneManager.Reset();
            Application.quitRequested = false;
            AudioListener.pause = false;
            PlayerPrefs.values.Clear();
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

        static bool Live(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Run(string message)
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                if (Live(b) && b.enabled) Call(b, message);
            }
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
            }
        }

        // Calls a script method by name, whatever its access; a callback that throws is logged.
        internal static void Call(MonoBehaviour target, string name, object value = null, bool withValue = false)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && list.All(l => l.GetBaseDefinition() != m)));
                }
                methods[(type, name)] = found = list.ToArray();
            }
            MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0)) ?? (withValue ? found.FirstOrDefault(m => m.GetParameters().Length == 0) : null);
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Advance(routine)) routines.Add(routine);
            return new Coroutine();
        }

        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
            routine.readyFrame = frame + 1;
            // Only WaitForSeconds waits longer than one frame here; a yielded Coroutine resumes
            // its owner the next frame, not when that coroutine ends as in Unity.
            routine.wait = routine.body.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }

        static void RunCoroutines()
        {
            foreach (Routine routine in routines.ToList())
            {
                if (!routines.Contains(routine) || routine.readyFrame > frame) continue;
                routine.wait -= Time.deltaTime;
                if (routine.wait > 1e-5) continue;
                if (!Advance(routine)) routines.Remove(routine);
            }
        }

        // A coroutine ends with its object's destruction or deactivation.
        internal static void StopInactiveCoroutines() => routines.RemoveAll(r => !Live(r.owner));

        internal static void Destroy(Object obj)
        {
            if (obj) pendingDestroy.Add(obj);
        }

        static void FlushDestroys()
        {
            foreach (Object obj in pendingDestroy.ToList())
            {
                if (obj is GameObject go)
                {
                    go.transform.SetParentKeepLocal(null);
                    MarkDestroyed(go);
                }
                else if (obj is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
                else obj.destroyed = true;
            }
            pendingDestroy.Clear();
            objects.RemoveAll(g => g.destroyed);
            StopInactiveCoroutines();
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        // Loading a scene destroys every object that was not passed to DontDestroyOnLoad.
        internal static void UnloadScene()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parentTransform is null && !g.keepOnLoad).ToList())
                MarkDestroyed(go);
            objects.RemoveAll(g => g.destroyed);
            StopInactiveCoroutines();
        }

        // Copies the object and its children as Unity serializes them; an inactive original is a prefab.
        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, null, map);
            foreach (KeyValuePair<object, object> pair in map.Where(p => p.Key is Component).ToList())
                CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            // The copy is always made active, unlike Unity, where a copy of an inactive object
            // stays inactive.
            copy.active = true;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            copy.transform.SetParentKeepLocal(parent);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children.ToList())
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType()))
            {
                if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                if (TryCopy(f.GetValue(from), f.FieldType, map, out object value)) f.SetValue(to, value);
            }
        }

        static bool TryCopy(object value, Type type, Dictionary<object, object> map, out object copy)
        {
            copy = value;
            if (value is Object obj) copy = map.TryGetValue(obj, out object mapped) ? mapped : obj;
            else if (value == null || type.IsValueType || value is string || typeof(Object).IsAssignableFrom(type)) return true;
            else if (value is Array array && Serializable(type.GetElementType()))
            {
                Array result = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    TryCopy(array.GetValue(i), type.GetElementType(), map, out object element);
                    result.SetValue(element, i);
                }
                copy = result;
            }
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && Serializable(type.GetGenericArguments()[0]))
            {
                var result = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    TryCopy(item, type.GetGenericArguments()[0], map, out object element);
                    result.Add(element);
                }
                copy = result;
            }
            else if (SerializableClass(type))
            {
                copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
            }
            else return false;
            return true;
        }

        static bool Serializable(Type type) =>
            type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || SerializableClass(type);

        static bool SerializableClass(Type type) =>
            type.IsClass && !type.IsGenericType && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction { }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // True only in the frame the key went down.
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static void Press(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        public static void Release(KeyCode key) => held.Remove(key);

        internal static void EndFrame() => down.Clear();

        internal static void Reset()
        {
            held.Clear();
            down.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public enum KeyCode
    {
        C, G, U, W, Alpha0, Alpha9, UpArrow, DownArrow, Escape
    }
}
