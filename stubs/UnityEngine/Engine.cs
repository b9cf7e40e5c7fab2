// Stand-in for the Unity engine's own part, the frame loop, which the start and the tests share:
// it holds the scene, loads it and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Empties the scene and the input, and sets the time to 0.
        public static void Reset()
        {
            objects.Clear();
            toDestroy.Clear();
            Time.time = 0;
            Input.held.Clear();
            Input.heldLastFrame.Clear();
            CrossPlatformInputManager.axes.Clear();
        }

        // Takes the object and its children out of the scene, so that they serve as a prefab.
        public static T Prefab<T>(T obj) where T : Object
        {
            foreach (GameObject part in obj.owner.Hierarchy())
            {
                objects.Remove(part);
            }
            return obj;
        }

        // Sends Awake to the scene's scripts, in the order the objects were made.
        public static void Load()
        {
            foreach (GameObject obj in objects.ToList())
            {
                obj.Wake();
            }
        }

        // One frame: Update to every live script, a physics step, then the destroys take effect.
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (GameObject obj in objects.ToList())
            {
                obj.Send("Update");
            }
            Physics2D.Step();
            foreach (GameObject obj in toDestroy.SelectMany(o => o.Hierarchy()).ToList())
            {
                obj.destroyed = true;
                objects.Remove(obj);
                obj.transform.Attach(null);
            }
            toDestroy.Clear();
            Input.heldLastFrame.Clear();
            Input.heldLastFrame.UnionWith(Input.held);
        }

        internal static void Call(MonoBehaviour script, string name, params object[] args)
        {
            if (!methods.TryGetValue((script.GetType(), name), out MethodInfo method))
            {
                method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(script.GetType(), name)] = method;
            }
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }
}
