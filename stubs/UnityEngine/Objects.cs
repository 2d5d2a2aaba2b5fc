// Stand-in for the Unity engine: Object, Component, Behaviour, GameObject and Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model. Object gives ids and names, and makes a destroyed object
    /// compare equal to null. GameObject holds a component list whose first entry is its Transform,
    /// and it registers with Runtime when constructed. Transform keeps local position and rotation,
    /// and works out world values through its parent chain. Activation, parenting and the enabling
    /// or adding of MonoBehaviours are reported to Runtime, and Instantiate and Destroy hand their
    /// work to it.
    /// </summary>
    public enum Space { World, Self }

    public class Object
    {
        static int nextId = 1;
        internal int instanceId = nextId++;
        internal bool destroyed;
        string mName = "";

        public virtual string name { get { return mName; } set { mName = value ?? ""; } }

        // A copy of a plain asset (material, texture, ...) with its own identity.
        internal Object CopyAsset()
        {
            var c = (Object)MemberwiseClone();
            c.instanceId = nextId++;
            c.name = name + "(Clone)";
            return c;
        }

        internal static bool IsDead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsDead(a), bn = IsDead(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>Reference identity, and a destroyed object equals null (consistent with GetHashCode).</summary>
        public override bool Equals(object o)
        {
            if (o is Object other) return ReferenceEquals(this, other);
            return o == null && destroyed;
        }
        public override int GetHashCode() { return instanceId; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>Clones a GameObject (or a Component's GameObject) with children and components.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Runtime.Clone(original, true, position, rotation);
        }
        public static Object Instantiate(Object original)
        {
            return Runtime.Clone(original, false, Vector3.zero, Quaternion.identity);
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { Runtime.QueueDestroy(obj, 0f); }
        /// <summary>Takes effect after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t) { Runtime.QueueDestroy(obj, t); }
        public static void DestroyObject(Object obj) { Runtime.QueueDestroy(obj, 0f); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component c) go = c.gameObject;
            if (go != null) go.keepOnLoad = true;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go == null ? null : go.transform; } }
        public override string name
        {
            get { return go == null ? "" : go.name; }
            set { if (go != null) go.name = value; }
        }

        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }

        public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return go.GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return go.GetComponent<Rigidbody>(); } }
    }

    public class Behaviour : Component
    {
        internal bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value) return;
                mEnabled = value;
                if (this is MonoBehaviour mb) Runtime.Refresh(mb);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keepOnLoad;      // DontDestroyOnLoad
        internal bool isPrefab;        // Runtime.MarkPrefab
        internal bool deferred;        // created while a scene is being built: no messages yet
        string mTag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            t.go = this;
            components.Add(t);
            Runtime.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get { return mTag; } set { mTag = value ?? "Untagged"; } }

        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentT)
                    if (!t.go.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            Runtime.RefreshTree(this);
        }

        /// <summary>Sets the flag on this object and all its children.</summary>
        public void SetActiveRecursively(bool state)
        {
            foreach (GameObject g in Subtree()) g.activeSelfFlag = state;
            Runtime.RefreshTree(this);
        }

        // This object and all descendants, depth first.
        internal List<GameObject> Subtree()
        {
            var list = new List<GameObject>();
            var stack = new Stack<Transform>();
            stack.Push(transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                list.Add(t.go);
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
            return list;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        /// <summary>This object and its children that are active in the hierarchy.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            var result = new List<T>();
            foreach (GameObject g in Subtree())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (Component c in g.components)
                    if (!c.destroyed && c is T t) result.Add(t);
            }
            return result.ToArray();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: " + type + " is not a concrete Component");
            if (type == typeof(Transform)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Runtime.Refresh(mb);
            return c;
        }

        public Camera camera { get { return GetComponent<Camera>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        /// <summary>The first active live scene object with this tag, or null.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            foreach (GameObject g in Runtime.AllObjects())
                if (g.mTag == tag && g.activeInHierarchy) return g;
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject g in Runtime.AllObjects())
                if (g.mTag == tag && g.activeInHierarchy) list.Add(g);
            return list.ToArray();
        }
    }

    /// <summary>Position and rotation (no scale), local and world, with a parent/children hierarchy.</summary>
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 mLocalPosition;
        Quaternion mLocalRotation = Quaternion.identity;

        internal Transform() { }

        public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
        public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value.Normalized(); } }

        public Vector3 position
        {
            get { return parentT == null ? mLocalPosition : parentT.position + parentT.rotation * mLocalPosition; }
            set { mLocalPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? mLocalRotation : (parentT.rotation * mLocalRotation).Normalized(); }
            set { mLocalRotation = (parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value).Normalized(); }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return mLocalRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentT) return;
            for (Transform t = newParent; t != null; t = t.parentT)
                if (t == this) throw new InvalidOperationException("SetParent would make a cycle");
            Vector3 p = position;
            Quaternion r = rotation;
            if (parentT != null) parentT.children.Remove(this);
            parentT = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays) { position = p; rotation = r; }
            Runtime.RefreshTree(go);
        }

        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, whereas Unity
        /// throws its own exception for a child out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>A direct child by name, or a "a/b" path of names; inactive children included.</summary>
        public Transform FindChild(string name)
        {
            Transform cur = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in cur.children)
                    if (!c.destroyed && c.go.name == part) { next = c; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.Self ? rotation * translation : translation);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
        /// <summary>Rotates about the local axes (Space.Self).</summary>
        public void Rotate(Vector3 eulerAngles) { localRotation = mLocalRotation * Quaternion.Euler(eulerAngles); }

        public void LookAt(Transform target) { if (target != null) LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude < 1e-12f) return;
            rotation = Quaternion.LookRotation(dir, Vector3.up);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }
}
