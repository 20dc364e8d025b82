// Stand-in for the Unity engine (not Unity itself): objects, components, transforms and behaviours.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<Type, List<FieldInfo>> fields = new Dictionary<Type, List<FieldInfo>>();
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>
        /// Copies the object with its children and components; fields of the copies that referred to
        /// something inside the original refer to its copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Components are copied with MemberwiseClone, so every field carries over, private
            // ones included. The copy gets Awake only when Engine.Step next looks for new
            // behaviours. Unity copies only serialized fields and wakes an active copy at once.
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            copy.name += "(Clone)";
            foreach (Object o in map.Values)
            {
                if (o is Transform || o is GameObject)
                    continue;
                foreach (FieldInfo f in Fields(o.GetType()))
                    if (f.GetValue(o) is Object value && map.TryGetValue(value, out Object counterpart))
                        f.SetValue(o, counterpart);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
                map[c] = copy.Attach(c.Clone());
            foreach (Transform child in source.transform.children)
            {
                Transform t = Copy(child.gameObject, map).transform;
                t.parentTransform = copy.transform;
                copy.transform.children.Add(t);
                t.localPosition = child.localPosition;
                t.localRotation = child.localRotation;
            }
            return copy;
        }

        static List<FieldInfo> Fields(Type type)
        {
            if (!fields.TryGetValue(type, out List<FieldInfo> list))
            {
                fields[type] = list = new List<FieldInfo>();
                for (Type t = type; t != typeof(Object); t = t.BaseType)
                    list.AddRange(t.GetFields(Members | BindingFlags.DeclaredOnly));
            }
            return list;
        }

        /// <summary>Removes the object, children included, at the frame's end or t seconds later.</summary>
        public static void Destroy(Object obj, float t = 0.0f)
        {
            // A removal acts only on a GameObject in this stub, so Destroy on a component leaves
            // it in place, unlike Unity, which removes that component.
            Engine.removals.Add((obj, Time.time + t));
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.Components<T>().Where(c => c.gameObject.activeInHierarchy).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag here, whereas Unity also sends OnEnable or OnDisable to the object's
        /// scripts at once.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag not defined in the project gives an empty array here, unlike Unity, which
            // throws.
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent => parentTransform;
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 position
        {
            get => parent ? parent.position + parent.rotation * localPosition : localPosition;
            set => localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value;
        }

        /// <summary>A zero quaternion, as new Quaternion() gives, is taken as no rotation.</summary>
        public Quaternion rotation
        {
            get => parent ? parent.rotation * localRotation : localRotation;
            set
            {
                if (value.x == 0 && value.y == 0 && value.z == 0 && value.w == 0)
                    value = Quaternion.identity;
                localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
            }
        }

        /// <summary>Keeps the world position and rotation, as Unity's SetParent does by default.</summary>
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub, so setting it sends no OnEnable or OnDisable as Unity's
        /// property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        /// <summary>Calls the script's message method of that name, if it has one; errors go to the log.</summary>
        internal void Send(string message, object argument = null)
        {
            if (!messages.TryGetValue((GetType(), message), out MethodInfo m))
                messages[(GetType(), message)] = m = GetType().GetMethod(message, Members);
            try
            {
                m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}
