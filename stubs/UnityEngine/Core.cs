// Stand-in for the engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform. Objects live in one scene list; the life cycle and
// messages follow the engine's rules; the frame loop itself is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Only the name is returned; Unity's Object.ToString also appends the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        /// <summary>
        /// Takes effect during the call: the object's tree is deactivated, flagged destroyed and
        /// dropped from the scene at once, whereas Unity destroys objects after the current frame's
        /// update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null) { go.DestroyNow(); return; }
            Component c = obj as Component;
            if (c != null) { c.gameObject.components.Remove(c); c.destroyed = true; }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Component c = target as Component;
            Engine.kept.Add(c != null ? c.gameObject : (GameObject)target);
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.Scene())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeFlag = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeFlag; } }
        public bool activeInHierarchy { get { return activeFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (value == activeFlag) return;
            List<GameObject> tree = Tree();
            List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
            activeFlag = value;
            for (int i = 0; i < tree.Count; i++)
                if (tree[i].activeInHierarchy != before[i]) tree[i].Activated(!before[i]);
        }

        internal List<GameObject> Tree()
        {
            List<GameObject> all = new List<GameObject> { this };
            foreach (Transform child in transform.children.ToArray()) all.AddRange(child.gameObject.Tree());
            return all;
        }

        void Activated(bool on)
        {
            foreach (Component c in components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (on) { c.Wake(); if (b != null && b.enabled) Engine.Call(c, "OnEnable"); }
                else if (b != null && b.enabled) Engine.Call(c, "OnDisable");
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Engine.Serialize(c);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) { c.Wake(); if (c is Behaviour) Engine.Call(c, "OnEnable"); }
            return c;
        }

        public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T)), c => c as T);
        }
        public Component[] GetComponentsInChildren(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (GameObject go in Tree())
                if (go == this || go.activeInHierarchy) found.AddRange(go.components.FindAll(type.IsInstanceOfType));
            return found.ToArray();
        }

        /// <summary>
        /// Matches the exact name only; Unity's GameObject.Find also accepts a path with '/'
        /// separators.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Scene().Find(g => g.activeInHierarchy && g.name == name);
        }
        public static GameObject FindWithTag(string tag)
        {
            return Engine.Scene().Find(g => g.activeInHierarchy && g.tag == tag);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        /// <summary>Calls the method of that name, public or not, on every component; a method that
        /// returns IEnumerator runs as a coroutine.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (Component c in components.ToArray())
                    received |= Engine.Call(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal void DestroyNow()
        {
            foreach (GameObject go in Tree())
            {
                if (go.activeInHierarchy) go.Activated(false);
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
                Engine.objects.Remove(go);
            }
            transform.parent = null;
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        internal bool awoken, started;

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Engine.Call(this, "Awake");
        }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
        public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }

        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Animation animation { get { return gameObject.animation; } }
        public Collider collider { get { return gameObject.collider; } }

        internal virtual void Tick(float dt) { }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                if (gameObject != null && gameObject.activeInHierarchy && awoken)
                    Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double resumeAt;
        internal int resumeFrame;
        internal Coroutine waitFor;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = this };
            co.stack.Push(routine);
            Engine.Step(co);
            if (!co.done) Engine.coroutines.Add(co);
            return co;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        /// <summary>
        /// A plain field: a child keeps its own position, rotation and scale whatever its parent
        /// does, unlike Unity, where children follow their parent's transform.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentT; }
            set { if (parentT != null) parentT.children.Remove(this); parentT = value; if (value != null) value.children.Add(this); }
        }
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
        /// <summary>
        /// Uses only this object's own rotation, position and localScale, whereas Unity applies the
        /// transforms of all its parents as well.
        /// </summary>
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
