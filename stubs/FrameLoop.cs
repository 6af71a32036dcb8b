// Stand-in for the Unity engine's player loop and scene manager, used only by the example and the
// tests: scenes registered by index and name, and a fixed 60-frames-a-second loop that runs the
// scripts' messages, invokes, coroutines, animation time, GUI and destroys in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class FrameLoop
    {
        public const float FrameTime = 1f / 60f;

        internal class Invocation
        {
            public readonly MonoBehaviour target;
            public readonly string method;
            public float due;
            public readonly float repeatRate;

            public Invocation(MonoBehaviour target, string method, float due, float repeatRate)
            {
                this.target = target;
                this.method = method;
                this.due = due;
                this.repeatRate = repeatRate;
            }
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float due;
            public int frame;
        }

        /// <summary>The open scene's objects; prefabs are not among them.</summary>
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(int index, string name, Action build)> scenes = new List<(int, string, Action)>();
        static (int index, string name, Action build)? pending;

        internal static int level;
        internal static string levelName;
        internal static bool isLoading => pending != null;

        /// <summary>Everything logged so far: scene loads, print, opened addresses, ads, sounds, particles.</summary>
        public static readonly List<string> log = new List<string>();

        public static void AddScene(int index, string name, Action build) => scenes.Add((index, name, build));

        /// <summary>Takes an object out of the scene: it never runs, Find never sees it, scene loads keep it.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            prefab.isPrefab = true;
            return prefab;
        }

        /// <summary>Loads a scene, given by name or index, at once.</summary>
        public static void Load(string scene)
        {
            RequestLoad(scene);
            if (pending != null)
                LoadPending();
        }

        internal static void RequestLoad(object scene)
        {
            // A string matches a scene's name or its index written out, so "2" loads Level2.
            // Unity's LoadLevel(string) takes names only.
            var found = scenes.Where(s => scene is int i ? s.index == i : s.name == (string)scene || s.index.ToString() == (string)scene);
            if (found.Any())
                pending = found.First();
            else
                Write("no scene " + scene);
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
                Step();
        }

        public static void Step()
        {
            // Unlike Unity, no FixedUpdate is sent and no physics step runs.
            Time.Advance();
            foreach (var script in Scripts(false))
                if (!script.started && Runs(script))
                {
                    script.started = true;
                    script.Send("Start");
                }
            Send("Update");
            RunInvokes();
            RunRoutines();
            foreach (var animation in objects.Where(o => o.activeInHierarchy).Select(o => o.animation).Where(a => a).ToList())
                animation.Advance(Time.deltaTime);
            Send("LateUpdate");
            GUI.BeginFrame();
            Send("OnGUI");
            var due = destroys.Where(d => d.due <= Time.time).ToList();
            destroys.RemoveAll(d => d.due <= Time.time);
            foreach (var (obj, _) in due)
                DestroyNow(obj);
            if (pending != null)
                LoadPending();
            Input.EndFrame();
        }

        /// <summary>Clears the engine's state for a test: no scenes, objects, prefs or logs.</summary>
        public static void Reset()
        {
            CloseScene();
            scenes.Clear();
            log.Clear();
            Time.Reset();
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1f;
            AudioListener.pause = false;
            Screen.lockCursor = false;
            Physics.gravity = new Vector3(0f, -9.81f, 0f);
            GUI.BeginFrame();
            Input.EndFrame();
            Input.TouchUp();
        }

        internal static void Write(object message)
        {
            Console.WriteLine(message);
            log.Add(message?.ToString());
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) =>
            Resume(new Routine { owner = owner, steps = steps });

        static bool Runs(MonoBehaviour script) => script.enabled && !script.Destroyed && script.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Scripts(bool onlyStarted) =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(s => s.enabled && (s.started || !onlyStarted)).ToList();

        static void Send(string message)
        {
            foreach (var script in Scripts(true))
                if (Runs(script))
                    script.Send(message);
        }

        static void RunInvokes()
        {
            foreach (var call in invokes.Where(i => i.due <= Time.time).ToList())
            {
                if (!invokes.Contains(call))
                    continue;
                if (call.repeatRate < 0f || call.target.Destroyed)
                    invokes.Remove(call);
                else
                    call.due += call.repeatRate;
                if (!call.target.Destroyed)
                    call.target.Send(call.method);
            }
        }

        static void RunRoutines()
        {
            foreach (var routine in routines.Where(r => r.due <= Time.time && r.frame < Time.frameCount).ToList())
            {
                routines.Remove(routine);
                if (!routine.owner.Destroyed)
                    Resume(routine);
            }
        }

        static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
                return;
            routine.due = routine.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            routine.frame = Time.frameCount;
            routines.Add(routine);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.Destroyed)
                return;
            if (obj is GameObject gameObject)
            {
                foreach (var child in objects.Where(o => o.transform.parent == gameObject.transform).ToList())
                    DestroyNow(child);
                // Only OnDisable is sent here. Unity also sends OnDestroy to each script of a
                // destroyed object.
                foreach (var script in gameObject.components.OfType<MonoBehaviour>())
                    if (script.started && Runs(script))
                        script.Send("OnDisable");
                objects.Remove(gameObject);
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
            obj.destroyed = true;
        }

        /// <summary>Destroys the open scene's objects and drops its pending invokes, coroutines, destroys and load.</summary>
        static void CloseScene()
        {
            foreach (var o in objects.ToList())
                DestroyNow(o);
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            pending = null;
        }

        static void LoadPending()
        {
            var scene = pending.Value;
            CloseScene();
            level = scene.index;
            levelName = scene.name;
            Write("load scene " + scene.index + " " + scene.name);
            scene.build();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
