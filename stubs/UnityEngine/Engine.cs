// A plain stand-in for the Unity engine, not the engine itself: the application, and the frame loop
// that the host (the start) drives, running the scripts' Start, Update, coroutines and OnGUI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "colour-memory");

        /// <summary>A per-user folder for this game, created when missing.</summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        /// <summary>Builds scene n; the host registers it.</summary>
        public static Action<int> levelLoader;

        /// <summary>Destroys every object and builds the scene again through the host's loader.</summary>
        public static void LoadLevel(int index)
        {
            foreach (GameObject gameObject in Engine.objects.ToArray())
                Object.DestroyImmediate(gameObject);
            levelLoader(index);
        }
    }

    public static class Engine
    {
        /// <summary>The live game objects, in the order they were created.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static double time;

        /// <summary>
        /// Runs one frame of deltaTime seconds, with a tap at a screen pixel or none: Start of the enabled
        /// behaviours not yet started, Update of the enabled ones, the coroutines whose wait is over, then
        /// OnGUI of the enabled, started ones, once for the tap where there is one and once to draw.
        /// </summary>
        public static void Frame(float deltaTime, Vector3? tap)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.enabled && !behaviour.startRun)
                {
                    behaviour.startRun = true;
                    Call(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.enabled)
                    Call(behaviour, "Update");
            foreach (Routine routine in routines.ToArray())
                if (routine.due <= time && !routine.owner.destroyed)
                {
                    routines.Remove(routine);
                    Resume(routine.owner, routine.body);
                }
            routines.RemoveAll(r => r.owner.destroyed);
            if (tap != null)
            {
                GUI.tap = tap;
                OnGUI();
                GUI.tap = null;
            }
            GUI.buttons.Clear();
            OnGUI();
        }

        static void OnGUI()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.enabled && behaviour.startRun && !behaviour.destroyed)
                    Call(behaviour, "OnGUI");
        }

        /// <summary>Runs a coroutine up to its next yield and keeps it until its wait is over.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (!body.MoveNext())
                return;
            WaitForSeconds wait = body.Current as WaitForSeconds;
            routines.Add(new Routine { owner = owner, body = body, due = time + (wait == null ? 0 : wait.seconds) });
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        static void Call(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(behaviour, null);
        }
    }
}
