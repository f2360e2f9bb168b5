// Plain stand-in for Unity's player loop: messages, activation, coroutines, Invoke, Destroy, Instantiate and trigger physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour mOwner;
        internal IEnumerator mRoutine;
        internal object mWait;
        internal double mUntil;
        internal int mFrame;
        internal bool mDone;
    }

    public class WaitForSeconds
    {
        internal float mSeconds;
        public WaitForSeconds(float seconds) { mSeconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal float mSeconds;
        public WaitForSecondsRealtime(float time) { mSeconds = time; }
    }

    internal static class Engine
    {
        internal class Invocation { public MonoBehaviour Target; public string Method; public double Due; }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<BoxCollider> Colliders = new List<BoxCollider>();
        internal static readonly List<Behaviour> PendingStart = new List<Behaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> Invokes = new List<Invocation>();
        internal static readonly List<Object> PendingDestroy = new List<Object>();
        internal static readonly HashSet<(BoxCollider, BoxCollider)> Touching = new HashSet<(BoxCollider, BoxCollider)>();

        internal static IEnumerable<GameObject> Roots()
        {
            foreach (GameObject go in Objects.ToArray()) if (go.transform.mParent == null && !go.mDestroyed) yield return go;
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string), MethodInfo> sMessages = new Dictionary<(Type, string), MethodInfo>();

        // A message method of any access level, declared on the type or a base below MonoBehaviour.
        internal static MethodInfo FindMessage(Type type, string name, Type arg)
        {
            if (sMessages.TryGetValue((type, name), out MethodInfo found)) return found;
            Type[] args = arg == null ? Type.EmptyTypes : new[] { arg };
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
                if (found != null) break;
            }
            sMessages[(type, name)] = found;
            return found;
        }

        internal static void Send(Object target, string message, object arg = null)
        {
            MethodInfo m = FindMessage(target.GetType(), message, arg == null ? null : typeof(Collider));
            if (m != null) Call(target, m, arg == null ? null : new[] { arg });
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Debug.LogError(e.ToString()); return null; }
        }

        // ---- activation ----

        static bool ShouldBeActive(GameObject go)
        {
            Transform p = go.transform.mParent;
            return go.mActiveSelf && !go.mDestroyed && (p == null || p.gameObject.mActive);
        }

        // Brings the activity of a subtree up to date, then sends Awake/OnEnable or OnDisable.
        internal static void RefreshTree(GameObject root)
        {
            var changed = new List<GameObject>();
            Mark(root, changed);
            foreach (GameObject go in changed)
            {
                bool active = go.mActive;
                if (!active) StopAll(go);
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (go.mActive != active) break;
                    if (c is Behaviour b) RefreshBehaviour(b);
                }
            }
        }

        static void Mark(GameObject go, List<GameObject> changed)
        {
            bool now = ShouldBeActive(go);
            if (now == go.mActive) return;
            go.mActive = now;
            changed.Add(go);
            foreach (Transform child in go.transform.mChildren) Mark(child.gameObject, changed);
        }

        internal static void RefreshBehaviour(Behaviour b)
        {
            if (b.mDestroyed) return;
            GameObject go = b.mGameObject;
            if (go.mActive && !b.mAwoken)
            {
                b.mAwoken = true;
                Send(b, "Awake");
            }
            bool on = go.mActive && b.mEnabled && !b.mDestroyed;
            if (on == b.mOn) return;
            b.mOn = on;
            if (on)
            {
                if (!b.mStarted && b is MonoBehaviour && !PendingStart.Contains(b)) PendingStart.Add(b);
                Send(b, "OnEnable");
            }
            else Send(b, "OnDisable");
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.mActive || owner.mDestroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { mOwner = owner, mRoutine = routine };
            Coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            c.mFrame = StandIn.FrameCount;
            bool more;
            try { more = c.mRoutine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.ToString()); more = false; }
            if (c.mDone) return;
            if (!more) { Finish(c); return; }
            object y = c.mRoutine.Current;
            c.mWait = y;
            if (y is WaitForSeconds w) c.mUntil = Time.mTime + w.mSeconds;
            else if (y is WaitForSecondsRealtime r) c.mUntil = Time.mUnscaledTime + r.mSeconds;
            else if (y is IEnumerator nested)
            {
                var child = new Coroutine { mOwner = c.mOwner, mRoutine = nested };
                Coroutines.Add(child);
                c.mWait = child;
                Advance(child);
            }
        }

        static void Finish(Coroutine c)
        {
            c.mDone = true;
            Coroutines.Remove(c);
            foreach (Coroutine waiter in Coroutines.ToArray())
                if (waiter.mWait == c && !waiter.mDone) Advance(waiter);
        }

        static bool Ready(Coroutine c)
        {
            object y = c.mWait;
            if (y is WaitForSeconds) return Time.mTime >= c.mUntil - 1e-5;
            if (y is WaitForSecondsRealtime) return Time.mUnscaledTime >= c.mUntil - 1e-5;
            if (y is Coroutine child) return child.mDone;
            if (y is WWW www) return www.isDone;
            return true;
        }

        internal static void RunCoroutines()
        {
            foreach (Coroutine c in Coroutines.ToArray())
                if (!c.mDone && c.mFrame != StandIn.FrameCount && Ready(c)) Advance(c);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in Coroutines.ToArray())
                if (c.mOwner == (object)owner) { c.mDone = true; Coroutines.Remove(c); }
        }

        static void StopAll(GameObject go)
        {
            foreach (Component c in go.mComponents) if (c is MonoBehaviour mb) StopCoroutines(mb);
        }

        // ---- the frame's phases ----

        internal static void RunStarts()
        {
            for (int pass = 0; pass < 100 && PendingStart.Count > 0; pass++)
            {
                foreach (Behaviour b in PendingStart.ToArray())
                {
                    if (b.mDestroyed) { PendingStart.Remove(b); continue; }
                    if (!b.mOn || b.mStarted) continue;
                    b.mStarted = true;
                    PendingStart.Remove(b);
                    Send(b, "Start");
                }
                if (PendingStart.TrueForAll(b => !b.mOn)) break;
            }
        }

        internal static void RunMessage(string message)
        {
            foreach (MonoBehaviour b in Behaviours.ToArray())
                if (b.mOn && b.mStarted && !b.mDestroyed) Send(b, message);
        }

        internal static void RunInvokes()
        {
            foreach (Invocation i in Invokes.ToArray())
            {
                if (i.Due > Time.mTime + 1e-5) continue;
                Invokes.Remove(i);
                if (i.Target.mDestroyed) continue;
                MethodInfo m = FindMessage(i.Target.GetType(), i.Method, null);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.Target.GetType().Name + "." + i.Method + " couldn't be called.");
                else Call(i.Target, m, null);
            }
        }

        // Trigger events for pairs of active box colliders, at least one a trigger, whose world bounds start or stop overlapping.
        internal static void RunPhysics()
        {
            var live = Colliders.FindAll(c => !c.mDestroyed && c.enabled && c.gameObject.mActive);
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    BoxCollider a = live[i], b = live[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.bounds.Intersects(b.bounds)) now.Add((a, b));
                }
            foreach (var pair in now)
                if (!Touching.Contains(pair)) { SendTrigger(pair.Item1, pair.Item2, "OnTriggerEnter"); SendTrigger(pair.Item2, pair.Item1, "OnTriggerEnter"); }
            foreach (var pair in Touching)
                if (!now.Contains(pair) && live.Contains(pair.Item1) && live.Contains(pair.Item2))
                { SendTrigger(pair.Item1, pair.Item2, "OnTriggerExit"); SendTrigger(pair.Item2, pair.Item1, "OnTriggerExit"); }
            Touching.Clear();
            Touching.UnionWith(now);
        }

        static void SendTrigger(Collider self, Collider other, string message)
        {
            if (self.mDestroyed || other.mDestroyed) return;
            foreach (Component c in self.gameObject.mComponents.ToArray())
                if (c is MonoBehaviour && !c.mDestroyed) Send(c, message, other);
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj)
        {
            if ((object)obj == null) return;
            PendingDestroy.Add(obj);
        }

        internal static void RunDestroys()
        {
            // What OnDestroy asks to destroy waits for the next frame.
            Object[] due = PendingDestroy.ToArray();
            PendingDestroy.Clear();
            foreach (Object obj in due) DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.mDestroyed) return;
            if (obj is GameObject go)
            {
                var tree = new List<GameObject>();
                Gather(go, tree);
                foreach (GameObject g in tree)
                {
                    StopAll(g);
                    foreach (Component c in g.mComponents.ToArray())
                        if (c is Behaviour b && b.mOn) { b.mOn = false; Send(b, "OnDisable"); }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.mComponents.ToArray())
                        if (c is Behaviour b && b.mAwoken) Send(b, "OnDestroy");
                    foreach (Component c in g.mComponents) Forget(c);
                    g.mDestroyed = true;
                    g.mActive = false;
                    Objects.Remove(g);
                }
                go.transform.Link(null);
            }
            else if (obj is Component comp && !(obj is Transform))
            {
                if (comp is MonoBehaviour mb) StopCoroutines(mb);
                if (comp is Behaviour b)
                {
                    if (b.mOn) { b.mOn = false; Send(b, "OnDisable"); }
                    if (b.mAwoken) Send(b, "OnDestroy");
                }
                Forget(comp);
                comp.gameObject.mComponents.Remove(comp);
            }
            else obj.mDestroyed = true;
        }

        static void Gather(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform c in go.transform.mChildren.ToArray()) Gather(c.gameObject, tree);
        }

        static void Forget(Component c)
        {
            c.mDestroyed = true;
            if (c is MonoBehaviour mb) { Behaviours.Remove(mb); Invokes.RemoveAll(i => i.Target == (object)mb); }
            if (c is BoxCollider box) Colliders.Remove(box);
            if (c is Behaviour b) PendingStart.Remove(b);
        }

        // ---- instantiate ----

        internal static T Instantiate<T>(T original, Transform parent, bool place, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var created = new List<GameObject>();
            GameObject clone = CloneTree(source, map, created);
            clone.name = source.name + "(Clone)";
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            if (parent != null) clone.transform.Link(parent);
            if (place) { clone.transform.position = position; clone.transform.rotation = rotation; }
            foreach (GameObject g in created)
            {
                Objects.Add(g);
                foreach (Component c in g.mComponents)
                {
                    if (c is MonoBehaviour mb) Behaviours.Add(mb);
                    if (c is BoxCollider box) Colliders.Add(box);
                }
            }
            RefreshTree(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<GameObject> created)
        {
            var go = new GameObject(source.name, true) { tag = source.tag };
            go.mActiveSelf = source.mActiveSelf;
            created.Add(go);
            map[source] = go;
            foreach (Component c in source.mComponents)
            {
                if (c.mDestroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            go.transform.CopyLocal(source.transform);
            foreach (Transform child in source.transform.mChildren)
                CloneTree(child.gameObject, map, created).transform.Link(go.transform);
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> sFields = new Dictionary<Type, FieldInfo[]>();

        // The instance fields of a type below the engine's own base classes.
        static FieldInfo[] FieldsOf(Type type)
        {
            if (sFields.TryGetValue(type, out FieldInfo[] fields)) return fields;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return sFields[type] = list.ToArray();
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            if (from is Behaviour fb) ((Behaviour)to).mEnabled = fb.mEnabled;
            foreach (FieldInfo f in FieldsOf(from.GetType()))
            {
                object v = f.GetValue(from);
                if (Copyable(v)) f.SetValue(to, CopyValue(v, map));
            }
        }

        // Values Unity's serializer would carry over: plain values, engine objects, arrays and lists of them, and [Serializable] classes.
        // Other class instances (dictionaries, delegates, helpers) keep what the clone's own initializers made.
        static bool Copyable(object v)
        {
            if (v == null || v is string || v is Object || v is Array) return true;
            Type t = v.GetType();
            return t.IsValueType || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) || SerializableClass(t);
        }

        static bool SerializableClass(Type t)
        {
            string ns = t.Namespace ?? "";
            return ns == "UnityEngine.Events" || (!ns.StartsWith("System") && t.IsDefined(typeof(SerializableAttribute), false));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (map.TryGetValue(v, out object mapped)) return mapped;
            if (v is Object) return v;
            if (v is Delegate d)
            {
                Delegate result = null;
                foreach (Delegate part in d.GetInvocationList())
                    result = Delegate.Combine(result, part.Target != null && map.TryGetValue(part.Target, out object target)
                        ? Delegate.CreateDelegate(part.GetType(), target, part.Method) : part);
                return result;
            }
            if (v is Array array)
            {
                var copy = (Array)array.Clone();
                map[v] = copy;
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                map[v] = copy;
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (SerializableClass(v.GetType()))
            {
                object copy = Activator.CreateInstance(v.GetType(), true);
                map[v] = copy;
                for (Type t = v.GetType(); t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, CopyValue(f.GetValue(v), map));
                return copy;
            }
            return v;
        }
    }
}
