// Stand-in for the Unity engine (not rebuilt): objects, components, behaviours, transforms, Invoke
// and coroutines. Engine.cs runs their messages frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False for null and for a destroyed object.</summary>
        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>A GameObject, with its children, goes at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only GameObjects are queued, so destroying a component does nothing in this stub,
            // whereas Unity removes that component.
            GameObject go = obj as GameObject;
            if (go != null && !Engine.toDestroy.Contains(go)) Engine.toDestroy.Add(go);
        }

        /// <summary>An active copy of a GameObject and its components; children are not copied.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // A component passed as original leaves source null and throws here, whereas Unity
            // copies its GameObject and returns the matching component. An inactive original also
            // gives an active copy here, whereas Unity's copy keeps the original's active state.
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private state included, and leaves arrays
                // and lists shared with the original, whereas Unity copies only serialized values
                // into new ones.
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                MonoBehaviour behaviour = clone as MonoBehaviour;
                if (behaviour != null) behaviour.awoken = behaviour.started = false;
                copy.components.Add(clone);
            }
            Engine.Activate(copy);
            return copy as T;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }

    public sealed class GameObject : Object
    {
        public Transform transform;
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        bool self = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return self; } }

        public bool activeInHierarchy
        {
            get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active { get { return activeSelf; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (value == self) return;
            if (!value)
            {
                if (activeInHierarchy) Engine.Deactivate(this);
                self = false;
            }
            else
            {
                self = true;
                if (activeInHierarchy) Engine.Activate(this);
            }
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && activeInHierarchy) Engine.Wake(behaviour);
            return component;
        }

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            // Only an exact name match counts; Unity also accepts a path with "/" and walks the
            // hierarchy.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>Calls the method, public or not, on every behaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                Engine.Send(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                MonoBehaviour behaviour = this as MonoBehaviour;
                if (behaviour != null && behaviour.awoken && gameObject.activeInHierarchy)
                    Engine.Send(behaviour, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the method after that much game time; 0 means the next frame.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.gameTime + time, frame = Engine.frame });
        }

        /// <summary>Runs to the first yield now; the rest as each yield comes due.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Pending { owner = this, routine = routine });
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parentTransform; } }

        /// <summary>Keeps the world position and rotation, as Unity does.</summary>
        public void SetParent(Transform t)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = t;
            if (t != null) t.children.Add(this);
            position = p;
            rotation = r;
        }

        public Vector3 position
        {
            // No scale exists here, so child positions ignore any parent scale, which Unity
            // applies.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : parent.rotation.Inverse() * value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
        public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
        public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
    }

    public class RectTransform : Transform
    {
    }
}
