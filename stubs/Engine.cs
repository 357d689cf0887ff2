// Stand-in for the engine's (UnityEngine) player loop: scene loads, Awake/Start/Update, physics steps,
// coroutines, invokes and OnGUI, one frame a call. The host in example/ builds the scenes and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal float resumeAt;
            internal int frame;
        }

        class Repeat
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float next, rate;
        }

        internal static Action<string> buildScene;
        static bool loading;
        static int frame, steps;
        static float fixedAccum;
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>(), toAwake = new List<MonoBehaviour>();
        static List<Routine> routines = new List<Routine>();
        static List<Repeat> repeats = new List<Repeat>();
        static List<Action> nextFrame = new List<Action>();

        // A fresh start of the app: no objects, no saved prefs, time at zero, no plug-in listeners.
        internal static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToArray()) Object.Destroy(g);
            behaviours.Clear(); routines.Clear(); repeats.Clear(); nextFrame.Clear();
            PlayerPrefs.values.Clear();
            GUI.labels.Clear();
            Resources.prefabs.Clear();
            Time.time = Time.fixedTime = 0f;
            Time.timeScale = 1f;
            frame = steps = 0;
            fixedAccum = 0f;
            Application.pendingLevel = null;
            Application.quit = false;
            Input.Set(new Touch[0], null, null);
            foreach (Type t in typeof(Engine).Assembly.GetTypes())
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly && t.Namespace != "UnityEngine") f.SetValue(null, null);
        }

        // Destroys every object not kept by DontDestroyOnLoad, then the host builds the scene; Awake runs once it is whole.
        internal static void LoadLevel(string name)
        {
            foreach (GameObject g in GameObject.all.ToArray())
                if (g.transform.parent == null && !g.keep) Object.Destroy(g);
            loading = true;
            buildScene(name);
            loading = false;
            // OnEnable is never sent in this stub, while the engine sends it after Awake to each
            // enabled script.
            foreach (MonoBehaviour b in toAwake) Send(b, "Awake");
            toAwake.Clear();
        }

        internal static void Added(MonoBehaviour b)
        {
            behaviours.Add(b);
            if (loading) toAwake.Add(b);
            else Send(b, "Awake");
        }

        // A plug-in's answer, raised on the next frame.
        internal static void Later(Action a) { nextFrame.Add(a); }

        internal static void Frame(float dt)
        {
            frame++;
            List<Action> due = nextFrame;
            nextFrame = new List<Action>();
            foreach (Action a in due) a();

            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            // No FixedUpdate is sent here, while the engine sends it to each script every fixed
            // step. The step stays at 0.02 s, the engine's default.
            for (fixedAccum += Time.deltaTime; fixedAccum >= 0.02f - 1e-5f; fixedAccum -= 0.02f)
            {
                Time.fixedTime = ++steps / 50f;
                Physics.Step();
            }

            behaviours.RemoveAll(b => b.destroyed);
            repeats.RemoveAll(r => r.owner.destroyed);
            foreach (MonoBehaviour b in Live())
                if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in Live())
                if (b.started && Runs(b)) Send(b, "Update");

            // Coroutines keep running while their object is inactive and stop only when it is
            // destroyed; the engine stops them when the object is deactivated.
            foreach (Routine r in routines.ToArray())
                if (r.frame != frame && Time.time >= r.resumeAt) Step(r);
            foreach (Repeat r in repeats.ToArray())
                for (; Runs(r.owner) && Time.time >= r.next; r.next += r.rate) Send(r.owner, r.method);

            GUI.labels.Clear();
            foreach (MonoBehaviour b in Live())
                if (Runs(b)) Send(b, "OnGUI");

            if (Application.pendingLevel != null)
            {
                string level = Application.pendingLevel;
                Application.pendingLevel = null;
                LoadLevel(level);
            }
        }

        static MonoBehaviour[] Live() { return behaviours.ToArray(); }

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            r.frame = frame;
            bool more = false;
            try { more = !r.owner.destroyed && r.body.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); }
            if (!more) { routines.Remove(r); return; }
            WaitForSeconds w = r.body.Current as WaitForSeconds;
            r.resumeAt = Time.time + (w != null ? w.seconds : 0f);
        }

        internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float rate)
        {
            repeats.Add(new Repeat { owner = owner, method = method, next = Time.time + time, rate = rate });
        }

        // Calls a script's message (Awake, Update, OnTriggerStay...) if it has one; an exception is logged, as the engine does.
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + message + ": " + e.InnerException.Message); }
        }

        internal static void SendAll(GameObject g, string message, params object[] args)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour && Runs((MonoBehaviour)c)) Send((MonoBehaviour)c, message, args);
        }
    }
}
