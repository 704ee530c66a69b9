// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy.
// Only the members the game, the example host and the tests call. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Object
    {
        string objName;
        internal bool destroyed;
        public virtual string name { get { return objName; } set { objName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Unity's ToString gives the name followed by the type in parentheses; this stub gives the
        /// name alone.
        /// </summary>
        public override string ToString() { return name; }

        /// <summary>Copies a GameObject (or a component's object) with its children and components;
        /// references inside the copied tree point at the copies. The copy is in the scene.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = go.CloneTree(null, map);
            foreach (var pair in map) if (pair.Value is Component c) c.Remap(map);
            if (!Engine.loading) Engine.Activate(copy);
            return (T)map[original];
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var copy = Instantiate(original);
            copy.transform.SetParent(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Takes effect at the end of the frame, or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0f) { Engine.ScheduleDestroy(obj, t); }

        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? ((Component)obj).gameObject;
            go.kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// This stub accepts any string as a tag, while Unity throws when a tag not defined in the
        /// project is set.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, prefab, kept;

        public GameObject(string name = "GameObject") : this(false)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        GameObject(bool unregistered) { transform = new Transform(); transform.gameObject = this; components.Add(transform); }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy
        {
            get { return self && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Deactivating calls no OnDisable in this stub, unlike Unity, which calls it on the
        /// enabled behaviours that stop being active.
        /// </summary>
        public void SetActive(bool value)
        {
            if (self == value) return;
            self = value;
            if (value) Engine.Activate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy && !Engine.loading) Engine.Wake(b);
            return c;
        }

        /// <summary>As in Unity, asking a destroyed object for a component throws.</summary>
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            if (destroyed) throw new MissingReferenceException(name + " is destroyed");
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Engine.Send(this, methodName, value, options == SendMessageOptions.RequireReceiver);
        }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(false) { name = parent == null ? name + "(Clone)" : name, tag = tag, self = self };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.CopyFrom(transform);
            if (parent != null) copy.transform.SetParent(parent, false);
            Engine.objects.Add(copy);
            foreach (var c in components.Skip(1))
            {
                var cc = c.Clone();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in transform.children.ToArray()) child.gameObject.CloneTree(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, value, options);
        }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }

        internal virtual Component Clone()
        {
            // MemberwiseClone copies every field, including private and unserialized ones, whereas
            // Unity's Instantiate copies only serialized fields and leaves the others at their
            // initial values.
            var c = (Component)MemberwiseClone();
            if (c is Behaviour b) b.awoken = b.started = false;
            return c;
        }

        /// <summary>Points fields that reference objects of the copied tree at their copies.</summary>
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (var t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(this);
                    if (v is Object o && map.TryGetValue(o, out var copy)) f.SetValue(this, copy);
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var na = (Array)a.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out var ec)) na.SetValue(ec, i);
                        f.SetValue(this, na);
                    }
                }
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                // Disabling calls nothing in this stub, while Unity calls OnDisable.
                if (value && awoken && gameObject.activeInHierarchy) Engine.Call(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending(this, methodName, time)); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(p => p.owner == this); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(p => p.owner == this && p.method == methodName); }
        public void StartCoroutine(string methodName) { Engine.StartCoroutine(this, methodName); }
    }

    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        internal void CopyFrom(Transform t) { localPos = t.localPos; localRot = t.localRot; localScale = t.localScale; }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            // Unity also adjusts localScale so the world scale stays the same; this stub leaves
            // localScale unchanged, so the scale can change under the new parent.
            if (worldPositionStays) { position = pos; rotation = rot; }
        }

        public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

        public Vector3 position
        {
            get { return parent == null ? localPos : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPos); }
            set
            {
                if (parent == null) { localPos = value; return; }
                var s = parent.lossyScale;
                var p = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                localPos = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRot : parent.rotation * localRot; }
            set { localRot = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void LookAt(Vector3 worldPosition)
        {
            var dir = worldPosition - position;
            if (dir.magnitude > 1e-6f) rotation = Quaternion.LookRotation(dir);
        }

        public void Rotate(Vector3 eulers) { localRot = localRot * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
    }
}
