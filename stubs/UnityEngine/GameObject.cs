// Stand-in for the Unity engine (UnityEngine): GameObject, Component, Behaviour, MonoBehaviour, message dispatch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dying;
        readonly RectTransform rectTransform;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool asRoot)
        {
            this.name = name;
            // Every object here is given a RectTransform as its transform, whereas in Unity a new
            // GameObject gets a plain Transform and only UI objects carry a RectTransform.
            rectTransform = new RectTransform();
            rectTransform.owner = this;
            components.Add(rectTransform);
            if (asRoot) Engine.roots.Add(this);
        }

        public Transform transform { get { return rectTransform; } }
        /// <summary>
        /// Any int is kept here, whereas Unity accepts only layers 0 to 31 and logs an error for
        /// any other value.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || dying || !activeSelf) return false;
                Transform parent = rectTransform.parentTransform;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed) return;
            activeSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return rectTransform;
            Component c = CreateComponent(componentType);
            Serialization.ApplyDefaults(c);
            if (c is Behaviour b) b.UpdateState();
            return c;
        }

        internal Component CreateComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            if (c is Behaviour b) Engine.behaviours.Add(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed) return t;
            }
            return default;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components)
            {
                if (c is T t && !c.destroyed) found.Add(t);
            }
            foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, found);
        }

        public void SendMessage(string methodName, object value = null)
        {
            Messages.Send(this, methodName, type => Messages.Convert(value, type), "SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }

        public override string name
        {
            get { return owner != null ? owner.name : base.name; }
            set { if (owner != null) owner.name = value; else base.name = value; }
        }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return owner.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        internal bool awakened;
        internal bool live;
        internal bool started;
        internal bool dying;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                UpdateState();
            }
        }

        // Brings Awake/OnEnable/OnDisable in line with the object's state.
        internal void UpdateState()
        {
            if (destroyed) return;
            if (!awakened && !dying && owner.activeInHierarchy)
            {
                awakened = true;
                Messages.Call(this, "Awake");
            }
            bool should = awakened && enabledFlag && !dying && !destroyed && owner.activeInHierarchy;
            if (should && !live)
            {
                live = true;
                Messages.Call(this, "OnEnable");
            }
            else if (!should && live)
            {
                live = false;
                Messages.Call(this, "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            Engine.coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this) routine.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in Engine.coroutines)
            {
                if (co.owner == this) co.done = true;
            }
        }
    }

    // Finds and calls messages (lifecycle methods, SendMessage) by name on any visibility.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        internal static MethodInfo[] Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && list.Count == 0; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
                }
            }
            return cache[(type, name)] = list.ToArray();
        }

        // Calls a parameterless lifecycle method if the type has one.
        internal static void Call(object target, string name)
        {
            foreach (MethodInfo m in Find(target.GetType(), name))
            {
                if (m.GetParameters().Length == 0)
                {
                    Invoke(m, target, null);
                    return;
                }
            }
        }

        internal static bool Has(object target, string name)
        {
            foreach (MethodInfo m in Find(target.GetType(), name))
            {
                if (m.GetParameters().Length == 0) return true;
            }
            return false;
        }

        // Calls the method on every MonoBehaviour of an active object; arg gives the value for a parameter type.
        internal static void Send(GameObject go, string name, Func<Type, object> arg, string noReceiver)
        {
            bool received = false;
            if (go.activeInHierarchy)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour) || c.destroyed) continue;
                    MethodInfo[] methods = Find(c.GetType(), name);
                    if (methods.Length == 0) continue;
                    MethodInfo chosen = methods[0];
                    foreach (MethodInfo m in methods)
                    {
                        if (m.GetParameters().Length == 1) chosen = m;
                    }
                    ParameterInfo[] ps = chosen.GetParameters();
                    object[] args = null;
                    if (ps.Length == 1)
                    {
                        object value = arg(ps[0].ParameterType);
                        if (value == null && ps[0].HasDefaultValue) value = ps[0].DefaultValue;
                        if (value == null && ps[0].ParameterType.IsValueType) value = Activator.CreateInstance(ps[0].ParameterType);
                        args = new[] { value };
                    }
                    received = true;
                    Invoke(chosen, c, args);
                }
            }
            if (!received) Debug.LogError(noReceiver);
        }

        // As in Unity, an exception in a message is logged and the frame goes on.
        static void Invoke(MethodInfo method, object target, object[] args)
        {
            try
            {
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (type.IsEnum && value is int i) return Enum.ToObject(type, i);
            if (value is IConvertible && (type.IsPrimitive || type == typeof(string))) return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            return value;
        }
    }
}
