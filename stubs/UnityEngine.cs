// Stand-in for the game engine (UnityEngine): objects, components and the services the scripts call.
// Only what the scripts use, with the engine's rules; the host in example/ drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        public static void Destroy(Object obj)
        {
            // Destroys at once, including children and components, while the engine defers Destroy
            // to the end of the frame. OnDestroy is never sent; scripts only get OnDisable.
            if (!obj) return;
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                GameObject.all.Remove(go);
                foreach (GameObject child in GameObject.all.ToArray())
                    if (child.transform.parent == go.transform) Destroy(child);
                foreach (Component c in go.components.ToArray()) Destroy(c);
                return;
            }
            Component comp = (Component)obj;
            comp.gameObject.components.Remove(comp);
            if (comp is MonoBehaviour) Engine.Send((MonoBehaviour)comp, "OnDisable");
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            (go != null ? go : ((Component)target).gameObject).keep = true;
        }

        // The scripts only instantiate prefabs from Resources.Load.
        public static Object Instantiate(Object original) { return ((Prefab)original).build(); }
    }

    internal class Prefab : Object
    {
        internal Func<GameObject> build;
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool keep;
        private bool active = true;
        /// <summary>
        /// Any string is accepted here, while the engine throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike the engine.
        /// </summary>
        public void SetActive(bool value) { active = value; }
        public GameObject gameObject { get { return this; } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T) return (T)c;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour) Engine.Added(c as MonoBehaviour);
            return c;
        }

        public static GameObject Find(string name)
        {
            // Only an exact name matches here, while the engine also takes a slash-separated path.
            foreach (GameObject g in all)
                if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) { Debug.Log(message); }
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.InvokeRepeating(this, methodName, time, repeatRate); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 eulerAngles;
        /// <summary>
        /// position is world space, and setting parent moves nothing; in the engine a child follows
        /// its parent's moves.
        /// </summary>
        public Transform parent;

        public void Rotate(Vector3 eulers)
        {
            Vector3 e = eulerAngles + eulers;
            eulerAngles = new Vector3(Mathf.Repeat(e.x, 360f), Mathf.Repeat(e.y, 360f), Mathf.Repeat(e.z, 360f));
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        // Pitch about x (down is positive), then yaw about y, as the engine's facing.
        public Vector3 forward
        {
            get
            {
                float p = eulerAngles.x * Mathf.Deg2Rad, y = eulerAngles.y * Mathf.Deg2Rad;
                return new Vector3(Mathf.Sin(y) * Mathf.Cos(p), -Mathf.Sin(p), Mathf.Cos(y) * Mathf.Cos(p));
            }
        }
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture2D texture;

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
                pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center;
        internal Vector3 worldCenter { get { return transform.position + center; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
    }

    public static class Physics
    {
        static List<SphereCollider> Colliders()
        {
            List<SphereCollider> list = new List<SphereCollider>();
            foreach (GameObject g in GameObject.all)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is SphereCollider) list.Add((SphereCollider)c);
            return list;
        }

        // A ray does not hit a collider it starts in.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            foreach (SphereCollider c in Colliders())
            {
                Vector3 oc = origin - c.worldCenter;
                float b = Vector3.Dot(oc, d), q = oc.sqrMagnitude - c.radius * c.radius, disc = b * b - q;
                if (q <= 0f || disc < 0f) continue;
                float t = -b - Mathf.Sqrt(disc);
                if (t < 0f || (hitInfo.collider != null && t >= hitInfo.distance)) continue;
                hitInfo.collider = c;
                hitInfo.distance = t;
                hitInfo.point = origin + d * t;
            }
            return hitInfo.collider != null;
        }

        // One physics step: OnTriggerStay for each overlapping pair where one is a trigger.
        internal static void Step()
        {
            List<SphereCollider> cs = Colliders();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    SphereCollider a = cs[i], b = cs[j];
                    float r = a.radius + b.radius;
                    if ((!a.isTrigger && !b.isTrigger) || (a.worldCenter - b.worldCenter).sqrMagnitude >= r * r) continue;
                    Engine.SendAll(a.gameObject, "OnTriggerStay", b);
                    Engine.SendAll(b.gameObject, "OnTriggerStay", a);
                }
        }
    }

    public class Texture2D : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class GUIStyle { }

    public class AndroidJavaObject { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The attribute adds nothing here, while the engine adds the named component along with
        /// the script.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    public static class Time
    {
        public static float time, deltaTime, fixedTime, timeScale = 1f;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720, while the engine reports the real screen.
        /// </summary>
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    // Set by the host each frame; a touch also presses mouse button 0 where it is, as on a phone.
    public static class Input
    {
        static Touch[] touchList = new Touch[0];
        static string button;
        static KeyCode? key;

        public static bool multiTouchEnabled { get; set; }
        public static Vector3 mousePosition { get { return touchList.Length > 0 ? (Vector3)touchList[0].position : Vector3.zero; } }
        public static Touch[] touches { get { return touchList; } }
        public static int touchCount { get { return touchList.Length; } }

        public static bool GetMouseButton(int b) { return b == 0 && touchList.Length > 0; }
        public static bool GetMouseButtonDown(int b) { return GetMouseButton(b) && touchList[0].phase == TouchPhase.Began; }
        public static Touch GetTouch(int index) { return touchList[index]; }
        public static bool GetButton(string buttonName) { return button == buttonName; }
        public static bool GetKeyDown(KeyCode k) { return key == k; }

        internal static void Set(Touch[] touches, string pressed, KeyCode? down)
        {
            touchList = touches;
            button = pressed;
            key = down;
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static string GetString(string key) { object v; return values.TryGetValue(key, out v) ? v as string ?? "" : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    // OpenURL and Quit stand in for the phone's browser or store and for the app's exit: they print.
    public static class Application
    {
        public static int targetFrameRate;
        internal static string pendingLevel;
        internal static bool quit;

        public static void LoadLevel(string name) { pendingLevel = name; }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit() { Console.WriteLine("Application.Quit"); quit = true; }
    }

    public static class GUI
    {
        public static Color contentColor = Color.white;
        internal static List<string> labels = new List<string>();

        /// <summary>
        /// Nothing is drawn here; the text and position are kept for the host to print.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text + " at (" + position.x + ", " + position.y + ")"); }
    }

    // Resources.Load serves the host's prefabs and the files in the build's Resources folder.
    public static class Resources
    {
        internal static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

        public static Object Load(string path)
        {
            if (prefabs.ContainsKey(path)) return new Prefab { name = path, build = prefabs[path] };
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*") : new string[0];
            if (files.Length == 0) return null;
            if (files[0].EndsWith(".png")) return new Texture2D { name = path };
            return new TextAsset { name = path, text = File.ReadAllText(files[0]) };
        }
    }
}
