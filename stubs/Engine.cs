/*
 * Stand-in for the Unity engine's player loop, not the engine: the host's side, which the example
 * and the tests drive in place of the scene files. Step runs one frame: Start once for each new
 * component, FixedUpdate, the rigidbodies' motion, Update, then the coroutines and Invokes due.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static double time;
        private static int frameCount;

        // What would be seen outside the game: the addresses opened and the gizmo lines drawn.
        public static readonly List<string> openedURLs = new List<string>();
        public static readonly List<(Vector3 from, Vector3 to)> gizmoLines = new List<(Vector3, Vector3)>();

        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
            public bool done;
        }

        public static void Step(float deltaTime = 1f / 60f)
        {
            frameCount++;
            time += deltaTime;
            Time.time = (float)time;
            Time.deltaTime = deltaTime;

            // Objects created during this frame start in the next one.
            List<Component> live = new List<Component>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.activeSelf)
                {
                    live.AddRange(gameObject.components);
                }
            }
            ForEach(live, component =>
            {
                if (!component.started)
                {
                    component.started = true;
                    Call(component, "Start", null);
                }
            });
            ForEach(live, component => Call(component, "FixedUpdate", null));
            ForEach(live, component =>
            {
                if (component is Rigidbody2D body)
                {
                    body.transform.position += (Vector3)(body.velocity * deltaTime);
                }
            });
            ForEach(live, component => Call(component, "Update", null));

            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.destroyed)
                {
                    routine.done = true;
                }
                else if (!routine.done && routine.frame < frameCount && time >= routine.resumeAt - 1e-6)
                {
                    Advance(routine);
                }
            }
            routines.RemoveAll(routine => routine.done);
            Input.keysDown.Clear();
            Input.buttonsDown.Clear();
        }

        // Steps frames until the given game time has passed.
        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            double end = time + seconds - 1e-6;
            while (time < end)
            {
                Step(deltaTime);
            }
        }

        // Input for the next frame: a key or button goes down for that one frame, an axis stays set.
        public static void Press(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void Press(string buttonName)
        {
            Input.buttonsDown.Add(buttonName);
        }

        public static void SetAxis(string axisName, float value)
        {
            Input.axes[axisName] = value;
        }

        // A fresh start: no objects, no time, no input, scene 0 and no handlers.
        public static void Reset()
        {
            DestroyAll();
            routines.Clear();
            time = 0;
            frameCount = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Input.keysDown.Clear();
            Input.buttonsDown.Clear();
            Input.axes.Clear();
            openedURLs.Clear();
            gizmoLines.Clear();
            Application.Reset();
            SceneManager.Reset();
        }

        internal static void DestroyAll()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                Object.Destroy(gameObject);
            }
        }

        private static void ForEach(List<Component> live, Action<Component> call)
        {
            foreach (Component component in live)
            {
                if (!component.destroyed && component.gameObject.activeSelf)
                {
                    call(component);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
            return new Coroutine();
        }

        // Runs the routine up to its next yield; a WaitForSeconds resumes it once that much game
        // time has passed, anything else in the next frame.
        private static void Advance(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                routine.frame = frameCount;
                routine.resumeAt = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0f);
            }
            else
            {
                routine.done = true;
            }
        }

        internal static IEnumerator CallAfter(MonoBehaviour owner, string methodName, float delay)
        {
            yield return new WaitForSeconds(delay);
            Call(owner, methodName, null);
        }

        internal static void Call(object target, string methodName, object value)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
    }
}
