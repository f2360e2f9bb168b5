// Plain stand-in for Unity's built-in components and assets: Collider, BoxCollider, Renderer, Animator, ParticleSystem, Camera, Sprite, TextAsset, ScriptableObject.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        // World bounds: around the object's position, the size scaled with it (rotation ignored).
        public override Bounds bounds
        {
            get
            {
                Vector3 sz = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.position, new Vector3(Math.Abs(sz.x), Math.Abs(sz.y), Math.Abs(sz.z)));
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Animator : Behaviour
    {
        // There are no animation clips here, so a trigger changes nothing code can read.
        public void SetTrigger(string name) { }
    }

    public class ParticleSystem : Component
    {
        // Nothing is drawn here, so playing changes nothing code can read.
        public void Play() { }
        public void Stop() { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text { get; }
        internal TextAsset(string text) { this.text = text; }
    }

    public class ScriptableObject : Object { }
}
