// A plain stand-in for the Unity engine: only the members that src/ and the example call. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's side of the engine: it lays out each scene that is loaded and runs the frames.
    public static class Engine
    {
        public static Action<string> Layout;
        public static bool Quit;
        internal static List<GameObject> Objects = new List<GameObject>();
        internal static string pending;
        static List<(MonoBehaviour by, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        public static void Reset()
        {
            Objects.Clear();
            routines.Clear();
            Input.axes.Clear();
            Input.pressed.Clear();
            Input.down.Clear();
            pending = null;
            Quit = false;
            Time.time = 0;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }

        internal static void Resume(MonoBehaviour by, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((by, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static bool Kept(GameObject g) => g.kept || g.transform.parent != null && Kept(g.transform.parent.gameObject);

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.down = Input.pressed;
            Input.pressed = new HashSet<string>();
            var live = Objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.enabled).ToList();
            foreach (var m in live.Where(m => !m.started))
            {
                m.started = true;
                m.Call("Start");
            }
            foreach (var m in live)
                m.Call("Update");
            foreach (var c in routines.Where(c => c.at <= Time.time).ToList())
            {
                routines.Remove(c);
                Resume(c.by, c.routine);
            }
            if (pending == null)
                return;
            var scene = pending;
            pending = null;
            Objects.RemoveAll(g => !Kept(g));
            routines.RemoveAll(c => !Objects.Contains(c.by.gameObject));
            SceneManagement.SceneManager.active.name = scene;
            Layout(scene);
        }
    }

    public class Object
    {
        /// <summary>
        /// A component passed here throws on the cast, unlike Unity, which accepts a component and
        /// keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string name;
        public int layer;
        public Transform transform;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Objects.Find(g => g.name == name);

        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        /// <summary>
        /// Returns nothing, unlike Unity, which returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = new Quaternion(0, 0, 0, 1);

        public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;

        public Vector3 position
        {
            // The parent's scale is ignored, unlike Unity, which scales a child's local position
            // by its parents' scale.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        public Transform Find(string name) => Engine.Objects.Find(g => g.transform.parent == this && g.name == name)?.transform;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);

        public float this[int i]
        {
            get => i == 0 ? x : i == 1 ? y : z;
            set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);

        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        static Quaternion AngleAxis(float degrees, float x, float y, float z)
        {
            float half = degrees * MathF.PI / 360, s = MathF.Sin(half);
            return new Quaternion(x * s, y * s, z * s, MathF.Cos(half));
        }

        // Degrees, turned about z, then x, then y, as the engine does.
        public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, 0, 1, 0) * AngleAxis(x, 1, 0, 0) * AngleAxis(z, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => MathF.Sqrt(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float PingPong(float t, float length) => length - MathF.Abs(t - MathF.Floor(t / (2 * length)) * 2 * length - length);
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class MeshRenderer : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true once set, unlike Unity, where it turns false when a non-looping
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    // An axis-aligned box at its transform's position, as large as its transform's scale.
    public class BoxCollider : Behaviour
    {
        internal float Distance(Vector3 point)
        {
            float sum = 0;
            for (int i = 0; i < 3; i++)
            {
                float d = MathF.Max(MathF.Abs(point[i] - transform.position[i]) - transform.localScale[i] / 2, 0);
                sum += d * d;
            }
            return MathF.Sqrt(sum);
        }
    }

    // A box of its transform's scale that moves one axis at a time and stops at the face of any solid box ahead.
    public class CharacterController : Behaviour
    {
        /// <summary>
        /// Returns nothing, unlike Unity, which returns CollisionFlags, and there is no step offset
        /// or slope limit here.
        /// </summary>
        public void Move(Vector3 motion)
        {
            var p = transform.position;
            var half = transform.localScale * 0.5f;
            var boxes = Physics.Boxes().ToList();
            for (int a = 0; a < 3; a++)
            {
                float d = motion[a];
                foreach (var box in boxes)
                {
                    var c = box.transform.position;
                    var e = box.transform.localScale * 0.5f;
                    bool across = Enumerable.Range(0, 3).All(o => o == a || MathF.Abs(p[o] - c[o]) < half[o] + e[o] - 1e-3f);
                    float gap = MathF.Abs(c[a] - p[a]) - half[a] - e[a];
                    if (across && d != 0 && MathF.Sign(c[a] - p[a]) == MathF.Sign(d) && gap > -1e-3f && gap < MathF.Abs(d))
                        d = MathF.Sign(d) * MathF.Max(gap, 0);
                }
                p[a] += d;
            }
            transform.position = p;
        }
    }

    public static class Physics
    {
        internal static IEnumerable<BoxCollider> Boxes() =>
            Engine.Objects.Select(g => g.GetComponent<BoxCollider>()).Where(b => b != null && b.enabled);

        public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
            Boxes().Any(b => (layerMask & 1 << b.gameObject.layer) != 0 && b.Distance(position) <= radius);
    }

    public enum KeyCode { T }

    // Axes hold what the host set; a pressed button or key is down during the next frame only.
    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

        public static void Press(string name) => pressed.Add(name);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static void Quit() => Engine.Quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}
