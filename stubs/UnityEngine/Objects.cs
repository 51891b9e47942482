// Stand-in for Unity's UnityEngine (the engine is not here): the scene's objects and components, plain
// and without drawing. PlayerLoop.cs calls the scripts on them as Unity's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference is false here; Unity also treats a destroyed object as false.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return o != null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
            // scripts at once.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake does not run here when the component is added, unlike Unity's AddComponent on
            // an active object, and components are made with new, which Unity does not allow for
            // scripts.
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>Calls the method, of any access, on every script of this object, if it is active.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            var args = value == null ? new object[0] : new[] { value };
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                // A method that no script has is skipped silently here, where Unity's SendMessage
                // logs an error by default.
                script.Call(methodName, args);
            }
        }

        public void BroadcastMessage(string methodName)
        {
            SendMessage(methodName);
            foreach (var child in transform.children.ToList())
            {
                if (child.gameObject.activeInHierarchy) child.gameObject.BroadcastMessage(methodName);
            }
        }

        public static GameObject Find(string name)
        {
            return Active().FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Active().FirstOrDefault(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Active().Where(o => o.tag == tag).ToArray();
        }

        internal static IEnumerable<GameObject> Active()
        {
            return SceneManager.objects.Where(o => o.activeInHierarchy).ToList();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add((this, methodName, PlayerLoop.clock + time));
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Call(methodName, new object[0]));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Step(new PlayerLoop.Routine { body = routine });
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>As Unity calls a script's message methods: by name, of any access, if the script has one.</summary>
        internal object Call(string methodName, object[] args)
        {
            var key = (GetType(), methodName, args.Length);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = GetType(); type != null && method == null; type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
                }
                methods[key] = method;
            }
            try
            {
                return method?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception in a script and goes on with the frame.
                Console.WriteLine("error in " + name + "." + methodName + ": " + e.InnerException);
                return null;
            }
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation;

        /// <summary>Keeps the local position (Unity keeps the world position).</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Only the parent's position is added here; Unity also applies the parent's rotation
            // and scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation.eulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }
    }
}
