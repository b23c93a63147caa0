// Stands in for Unity's player loop, which can't be had here: the host (example/) says which scene
// each build index loads and runs the frames, under the rules the scripts rely on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        // The host's side: scenes[i] builds scene i, as the editor's build settings would load it.
        public static Action[] scenes;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static KeyCode[] keys = new KeyCode[0];
        internal static int sceneToLoad = -1;
        internal static float time;
        internal static int frameCount;
        static bool loading;

        public static GameObject[] Roots => roots.ToArray();

        // Runs one frame of step seconds in which keysDown went down.
        public static void Frame(float step, params KeyCode[] keysDown)
        {
            Time.deltaTime = step;
            time += step;
            frameCount++;
            keys = keysDown;

            MonoBehaviour[] behaviours = Active<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && b.gameObject.activeInHierarchy))
            {
                behaviour.Call("Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.frame < frameCount && time >= coroutine.resumeAt)
                {
                    coroutine.Step();
                }
            }
            foreach (Animator animator in Active<Animator>())
            {
                animator.Tick();
            }

            foreach (GameObject gameObject in destroying)
            {
                gameObject.destroyed = true;
                gameObject.transform.SetParent(null);
                roots.Remove(gameObject);
            }
            destroying.Clear();
            keys = new KeyCode[0];
            if (sceneToLoad >= 0)
            {
                Load();
            }
        }

        static void Load()
        {
            foreach (GameObject gameObject in roots)
            {
                gameObject.destroyed = true;
            }
            roots.Clear();
            coroutines.Clear();
            destroying.Clear();

            loading = true;
            scenes[sceneToLoad]();
            sceneToLoad = -1;
            loading = false;
            foreach (GameObject gameObject in Roots)
            {
                Awaken(gameObject);
            }
        }

        // Runs Awake on the scripts of the object and its children that are active and have not woken yet.
        internal static void Awaken(GameObject gameObject)
        {
            if (loading || !gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        static T[] Active<T>()
        {
            return Roots.SelectMany(root => root.GetComponentsInChildren<T>()).ToArray();
        }
    }
}
