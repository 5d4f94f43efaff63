// Stand-in for the Unity engine's built-in components (Camera, Animator, AudioSource, SpriteRenderer,
// Rigidbody2D, colliders, effectors) and the physics queries: plain state, no simulation or rendering.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The main camera is the active one tagged MainCamera.
        public static Camera main
        {
            // Unlike Unity, whose Camera.main takes only an enabled camera, this ignores whether
            // the Camera component is enabled; inactive objects are still passed over.
            get
            {
                foreach (GameObject go in Engine.Objects())
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && go.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        // Screen, viewport and world share one plane and one scale here.
        public Ray ScreenPointToRay(Vector3 p) { return new Ray { origin = p, direction = new Vector3(0f, 0f, 1f) }; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return p; }
        public Vector3 WorldToViewportPoint(Vector3 p) { return p; }
    }

    /// <summary>Remembers the triggers, ints and bools it was given.</summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    /// <summary>Remembers what it played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying;
        public readonly List<AudioClip> played = new List<AudioClip>();

        /// <summary>
        /// isPlaying stays true until Stop here; in Unity it turns false once a non-looping clip
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; played.Add(clip); }
        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
        public void Stop() { isPlaying = false; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4, FreezeAll = 7 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
        public float rotation;
        public float mass = 1f;
        public RigidbodyConstraints2D constraints;

        // A force acts for one physics step of 1/50 s.
        public void AddForce(Vector2 force) { velocity = velocity + force * (0.02f / mass); }
        /// <summary>
        /// The transform moves at once here; Unity moves the body at the next physics step.
        /// </summary>
        public void MovePosition(Vector2 position) { transform.position = position; }
    }

    public class Collider2D : Behaviour
    {
        internal virtual Vector2 Extents { get { return new Vector2(0.5f, 0.5f); } }
        internal virtual bool Round { get { return false; } }

        public Bounds bounds
        {
            // Scale, rotation and collider offset are ignored here, unlike Unity's bounds.
            get { return new Bounds { center = transform.position, size = Extents * 2f }; }
        }

        internal bool Contains(Vector2 p)
        {
            Vector2 d = p - (Vector2)transform.position;
            if (Round) return d.magnitude <= Extents.x;
            return Math.Abs(d.x) <= Extents.x && Math.Abs(d.y) <= Extents.y;
        }

        internal bool TouchesCircle(Vector2 p, float radius)
        {
            Vector2 d = p - (Vector2)transform.position;
            if (Round) return d.magnitude <= Extents.x + radius;
            float dx = Math.Max(Math.Abs(d.x) - Extents.x, 0f), dy = Math.Max(Math.Abs(d.y) - Extents.y, 0f);
            return dx * dx + dy * dy <= radius * radius;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 Extents { get { return size / 2f; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Extents { get { return new Vector2(radius, radius); } }
        internal override bool Round { get { return true; } }
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        /// <summary>
        /// Tested as a plain box here; Unity's capsule has rounded ends.
        /// </summary>
        internal override Vector2 Extents { get { return size / 2f; } }
    }

    public class AreaEffector2D : Behaviour
    {
        public float forceMagnitude;
    }

    public class PointEffector2D : Behaviour
    {
        public float forceMagnitude;
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    /// <summary>A collision as the engine reports it to OnCollisionEnter2D; whoever plays the physics makes it.</summary>
    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Transform transform { get { return gameObject.transform; } }
        public ContactPoint2D[] contacts { get; }

        public Collision2D(GameObject other, Vector2 point)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint2D { point = point } };
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    public struct Ray2D
    {
        public Vector2 origin { get; }
        public Vector2 direction { get; }

        public Ray2D(Vector2 origin, Vector2 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        // The ray runs into the screen: it hits the first active box whose face holds its origin.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            // Unity casts along the ray's direction up to maxDistance and gives the nearest hit;
            // here both are unused and the first box in creation order wins.
            hitInfo = new RaycastHit();
            foreach (GameObject go in Engine.Objects())
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.enabled) continue;
                Vector3 d = ray.origin - go.transform.position;
                if (Math.Abs(d.x) <= box.size.x / 2f && Math.Abs(d.y) <= box.size.y / 2f)
                {
                    hitInfo.collider = box;
                    return true;
                }
            }
            return false;
        }
    }

    public static class Physics2D
    {
        private static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            foreach (GameObject go in Engine.Objects())
            {
                if ((layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.Components)
                {
                    if (c is Collider2D col && col.enabled) yield return col;
                }
            }
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D c in Colliders(layerMask)) if (c.TouchesCircle(point, radius)) found.Add(c);
            return found.ToArray();
        }

        // Of the overlapping colliders, the one with the lowest z, as Unity's; among those that
        // share it, the one nearest the point.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return OverlapCircleAll(point, radius, layerMask).OrderBy(c => c.transform.position.z)
                .ThenBy(c => (point - (Vector2)c.transform.position).magnitude).FirstOrDefault();
        }

        // The box is taken unrotated.
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D c in Colliders(layerMask))
            {
                Vector2 d = point - (Vector2)c.transform.position;
                if (Math.Abs(d.x) <= size.x / 2f + c.Extents.x && Math.Abs(d.y) <= size.y / 2f + c.Extents.y) found.Add(c);
            }
            return found.ToArray();
        }

        // Walks the ray in small steps and reports the first collider that holds a step.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            const float step = 0.05f;
            // Unity casts an infinite ray without limit; here it stops after 100 units.
            float far = float.IsInfinity(distance) ? 100f : distance;
            Vector2 dir = direction.normalized;
            for (float t = 0f; t <= far; t += step)
            {
                foreach (Collider2D c in Colliders(layerMask))
                {
                    // The distance is a multiple of the 0.05 step, so it can lie up to one step
                    // past the edge that Unity would report exactly.
                    if (c.Contains(origin + dir * t)) return new RaycastHit2D { collider = c, distance = t };
                }
                if (dir.sqrMagnitude == 0f) break;
            }
            return new RaycastHit2D();
        }
    }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder;
    }
}
