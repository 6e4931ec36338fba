// Stand-in for the game engine (UnityEngine), not the engine itself: objects, game objects,
// components, transforms and behaviours, with the engine's rules for destruction, copying and lookup.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        // A destroyed object compares equal to null and is false as a bool, as in the engine.
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        // Takes effect at the end of the frame; a GameObject goes with its children.
        public static void Destroy(Object obj) { if (!ReferenceEquals(obj, null)) Engine.pendingDestroy.Add(obj); }

        // Copies the original's GameObject with all its children and components. Public fields are
        // copied; those that point inside the copied hierarchy are pointed at the copy.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject root = original is Component ? ((Component)original).gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(root, map);
            foreach (var pair in map)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                // Only public fields are copied here; Unity copies serialized fields instead,
                // including private ones marked SerializeField, and leaves out public fields of
                // types it cannot serialize.
                foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object v = f.GetValue(pair.Key);
                    Object inner;
                    if (v is Object && map.TryGetValue((Object)v, out inner)) v = inner;
                    else if (v is Array) v = ((Array)v).Clone();
                    f.SetValue(pair.Value, v);
                }
                ((Component)pair.Value).Copied();
            }
            Vector3 shift = position - root.transform.position;
            foreach (var pair in map)
            {
                var from = pair.Key as Transform;
                if (from == null) continue;
                var to = (Transform)pair.Value;
                to.SetPosition(from.position + shift);
                to.rotation = from.rotation;
                to.localScale = from.localScale;
            }
            // Only the root's rotation is set here, so children keep the original's world
            // rotations and offsets; in Unity they turn with the root.
            copy.transform.rotation = rotation;
            copy.name = root.name + "(Clone)";
            // The clone is always made active here, while Unity keeps the original's active state,
            // so an inactive original gives an inactive clone there.
            copy.active = true;
            return original is Component ? map[original] : copy;
        }

        static GameObject Copy(GameObject from, Dictionary<Object, Object> map)
        {
            var to = new GameObject(from.name) { tag = from.tag };
            to.active = from.active;
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (Component c in from.components)
                if (!(c is Transform)) map[c] = to.Add((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform child in from.transform.children)
                Copy(child.gameObject, map).transform.parent = to.transform;
            return to;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool self = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        // The object's own flag; it runs only if it and all its parents are active.
        public bool active { get { return self; } set { self = value; } }
        internal bool activeInHierarchy
        {
            get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal T Add<T>(T c) where T : Component { c.Attach(this); components.Add(c); return c; }
        public T AddComponent<T>() where T : Component, new() { return Add(new T()); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (c.GetType().Name == type) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        // Active scene objects only, in creation order.
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects) if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject g in Engine.objects) if (g.tag == tag && g.activeInHierarchy) found.Add(g);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        GameObject owner;
        internal void Attach(GameObject go) { owner = go; }
        internal virtual void Copied() { }

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool active { get { return owner.active; } set { owner.active = value; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
    }

    // Positions are kept in world space; moving a transform moves its children with it.
    public class Transform : Component
    {
        Vector3 world;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// A plain field here: setting rotation or localScale turns or scales no child, unlike
        /// Unity, where children follow their parent.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return world; }
            set
            {
                Vector3 shift = value - world;
                SetPosition(value);
                foreach (Transform c in children) c.position = c.position + shift;
            }
        }
        internal void SetPosition(Vector3 p) { world = p; }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Transform parent
        {
            get { return up; }
            set
            {
                if (!ReferenceEquals(up, null)) up.children.Remove(this);
                up = value;
                if (!ReferenceEquals(value, null)) value.children.Add(this);
            }
        }

        // Along and about the object's own axes.
        public void Translate(Vector3 v) { position = position + rotation * v; }
        public void Rotate(Vector3 euler) { rotation = rotation * Quaternion.Euler(euler); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Calls the method by name in game time, first after delay, then every rate seconds.
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Repeat { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }

        // Runs at once to the first yield: null resumes next frame, WaitForEndOfFrame at the end of this one.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, body = routine });
            return new Coroutine();
        }
    }

    public sealed class Coroutine { }
    public sealed class WaitForEndOfFrame { }
}
