// Stand-in for the Unity engine: Object, GameObject, Component and MonoBehaviour. Objects made with
// new GameObject() join the running scene that Engine holds; Engine.Prefab takes one out of it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        // A destroyed object, or none, is false.
        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.owner.destroyed;
        }

        // The game object itself, or the one that a component is on.
        internal GameObject owner => this as GameObject ?? ((Component)this).gameObject;

        // Copies the object with its children, its components and their public fields into the
        // scene, and sends Awake to the copy's scripts at once.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original.owner;
            GameObject copy = Copy(source, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (GameObject made in copy.Hierarchy().ToList())
            {
                // Only Awake is sent, here or by Engine; unlike Unity, no Start ever follows.
                made.Wake();
            }
            if (original is GameObject)
            {
                return (T)(Object)copy;
            }
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject { tag = source.tag, layer = source.layer };
            copy.components.Clear();
            foreach (Component component in source.components)
            {
                Component made = (Component)Activator.CreateInstance(component.GetType());
                // Only public fields are copied, not private serialized ones as in Unity, and
                // references are kept as they are instead of being remapped to the copies inside
                // the new hierarchy.
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(made, field.GetValue(component));
                }
                made.gameObject = copy;
                copy.components.Add(made);
            }
            copy.transform.Attach(parent);
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        // Takes effect at the end of the frame, with the object's children.
        public static void Destroy(Object obj)
        {
            // A component passed here fails the cast and throws, while Unity removes just that
            // component.
            Engine.toDestroy.Add((GameObject)obj);
        }

        public static T[] FindObjectsOfType<T>()
        {
            return Engine.objects.SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        // A Transform type replaces the object's transform, as a RectTransform does in a UI object.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform && components.Count > 0)
            {
                components[0] = component;
            }
            else
            {
                components.Add(component);
            }
            return component;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Hierarchy().SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            // With no matching method, nothing happens, while Unity reports a missing receiver by
            // default.
            Send(methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object uses, including an undefined tag, gives null here, while Unity
            // throws for an undefined tag.
            return Engine.objects.FirstOrDefault(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag).ToArray();
        }

        // This object, then its children depth first.
        internal IEnumerable<GameObject> Hierarchy()
        {
            return transform.children.SelectMany(c => c.gameObject.Hierarchy()).Prepend(this);
        }

        internal void Send(string name, params object[] args)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(script, name, args);
            }
        }

        internal void Wake()
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(s => !s.awake).ToList())
            {
                script.awake = true;
                Engine.Call(script, "Awake");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        // The object itself first, then its parents.
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        // The object itself first, then its children.
        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>().FirstOrDefault();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }
}
