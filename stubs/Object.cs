// Stand-in for the Unity engine (UnityEngine): objects, GameObjects, components and behaviours,
// with Unity's null rule. StandIn.Engine runs their lifecycle in place of Unity's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Unity's null rule: a destroyed object equals null and is false as a bool.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && !this;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Removal happens at once, with no OnDestroy call. Unity destroys the object at the end of
        /// the current frame and calls OnDestroy on its behaviours.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj) return;
            Console.WriteLine("[Unity] Destroy " + obj.name);
            Remove(obj);
        }

        internal static void Remove(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var c in go.components) c.destroyed = true;
                foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
                Engine.objects.Remove(go);
            }
            else ((Component)obj).gameObject.components.Remove((Component)obj);
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? ((Component)obj).gameObject;
            go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>()
                .FirstOrDefault(c => c && (!(c is Behaviour b) || b.enabled));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this, name = name });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here: no OnEnable or OnDisable runs, and a behaviour added while
        /// its object was inactive never gets Awake. Unity runs Awake when the object is first
        /// activated.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            // Unity's serializer leaves no public array or string field null.
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.GetValue(c) == null && f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.GetValue(c) == null && f.FieldType == typeof(string)) f.SetValue(c, "");
            // A UI object's RectTransform takes the place of its Transform.
            if (c is Transform) components[0] = c;
            else components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Engine.behaviours.Add(mb);
                if (activeInHierarchy) Engine.Invoke(mb, "Awake", null);
            }
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList()) Engine.Invoke(mb, methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => Engine.coroutines.RemoveAll(c => c.routine == routine);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => _parent;
            // Positions stay world values here, and localToWorldMatrix ignores the parent as well.
            // A new parent leaves the position as it is, and moving a parent does not move its
            // children, unlike Unity's Transform.
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }

        public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
        public void Translate(Vector3 translation) => position = position + rotation * translation;
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public Matrix4x4 localToWorldMatrix => Matrix4x4.TRS(position, rotation, localScale);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        public void GetLocalCorners(Vector3[] corners)
        {
            float x0 = -pivot.x * sizeDelta.x, y0 = -pivot.y * sizeDelta.y;
            float x1 = x0 + sizeDelta.x, y1 = y0 + sizeDelta.y;
            corners[0] = new Vector3(x0, y0, 0);
            corners[1] = new Vector3(x0, y1, 0);
            corners[2] = new Vector3(x1, y1, 0);
            corners[3] = new Vector3(x1, y0, 0);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) => this.type = type;
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
