// Plain stand-in for Unity's object model: Object, Component, Behaviour, MonoBehaviour, GameObject, Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool mDestroyed;
        string mName = "";

        public string name
        {
            get { return this is Component c ? c.gameObject.name : mName; }
            set { if (this is Component c) c.gameObject.name = value; else mName = value; }
        }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        // Destroyed objects compare equal to null, as in Unity.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.mDestroyed, yNull = (object)y == null || y.mDestroyed;
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Engine.Instantiate(original, parent, false, default, default); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Engine.Instantiate(original, null, true, position, rotation); }

        public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.mKeep = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }

        // Components of the given type on active objects, in creation order.
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in Engine.Objects.ToArray())
            {
                if (!go.mActive) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.mComponents) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject.transform; } }
        public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

        public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = mGameObject.GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }
    }

    public class Behaviour : Component
    {
        internal bool mEnabled = true, mAwoken, mOn, mStarted;

        public bool enabled
        {
            get { return mEnabled; }
            set { if (mEnabled == value) return; mEnabled = value; Engine.RefreshBehaviour(this); }
        }
        internal bool isActiveAndEnabled { get { return mOn; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this); }
        public void Invoke(string methodName, float time) { Engine.Invokes.Add(new Engine.Invocation { Target = this, Method = methodName, Due = Time.mTime + time }); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActiveSelf = true, mActive, mKeep;

        /// <summary>
        /// Any string is taken as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.Objects.Add(this);
            Engine.RefreshTree(this);
        }
        internal GameObject(string name, bool bare) { this.name = name; }

        public Transform transform { get { return (Transform)mComponents[0]; } }
        public bool activeSelf { get { return mActiveSelf; } }
        public bool activeInHierarchy { get { return mActive; } }

        public void SetActive(bool value)
        {
            if (mActiveSelf == value || mDestroyed) return;
            mActiveSelf = value;
            Engine.RefreshTree(this);
        }

        internal void Attach(Component c) { c.mGameObject = this; mComponents.Add(c); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                // A RectTransform takes the place of the plain Transform, as in Unity.
                if (type.IsInstanceOfType(transform)) return transform;
                var rt = (Transform)Activator.CreateInstance(type, true);
                rt.TakeOver(transform);
                rt.mGameObject = this;
                mComponents[0] = rt;
                return rt;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb) Engine.Behaviours.Add(mb);
            if (c is BoxCollider box) Engine.Colliders.Add(box);
            if (c is Behaviour b) Engine.RefreshBehaviour(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in mComponents) if (c is T t && !c.mDestroyed) return t;
            return default;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in mComponents) if (c is T t && !c.mDestroyed) list.Add(t);
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.mActive) return;
            foreach (Component c in go.mComponents) if (c is T t && !c.mDestroyed) list.Add(t);
            foreach (Transform child in go.transform.mChildren) Collect(child.gameObject, includeInactive, list);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object carries gives an empty array here, whereas Unity throws if the
            // tag is not defined.
            return Engine.Objects.FindAll(go => go.mActive && go.tag == tag).ToArray();
        }
    }

    public class Transform : Component
    {
        internal Transform mParent;
        internal List<Transform> mChildren = new List<Transform>();
        Vector3 mLocalPosition;
        Quaternion mLocalRotation = Quaternion.identity;
        Vector3 mLocalScale = Vector3.one;

        internal void TakeOver(Transform old)
        {
            mParent = old.mParent; mChildren = old.mChildren;
            mLocalPosition = old.mLocalPosition; mLocalRotation = old.mLocalRotation; mLocalScale = old.mLocalScale;
            foreach (Transform c in mChildren) c.mParent = this;
            if (mParent != null) mParent.mChildren[mParent.mChildren.IndexOf(old)] = this;
        }
        internal void CopyLocal(Transform from) { mLocalPosition = from.mLocalPosition; mLocalRotation = from.mLocalRotation; mLocalScale = from.mLocalScale; }

        public Transform parent { get { return mParent; } }
        public int childCount { get { return mChildren.Count; } }
        public Transform GetChild(int index) { return mChildren[index]; }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            Link(p);
            // Only position and rotation are kept here and the local scale stays as it was,
            // whereas Unity also adjusts the local scale to keep the world scale.
            if (worldPositionStays) { position = pos; rotation = rot; }
            Engine.RefreshTree(gameObject);
        }
        internal void Link(Transform p)
        {
            if (mParent != null) mParent.mChildren.Remove(this);
            mParent = p;
            if (p != null) p.mChildren.Add(this);
        }

        // Finds a descendant by name or by a path "A/B" (direct children at each step).
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.mChildren) if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
        public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
        internal Vector3 lossyScale { get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); } }

        public Vector3 position
        {
            get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
            set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
            set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }
        internal Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        // Both move in the object's own space, as Unity's defaults do.
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { mLocalRotation = mLocalRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }

    /// <summary>
    /// Only the type exists here: none of Unity's anchor, pivot or size members are present.
    /// </summary>
    public class RectTransform : Transform { }
}
