// Stand-in for the Unity engine (not Unity itself): plain physics. Colliders are spheres; each fixed
// step integrates forces on rigidbodies and sends OnTriggerEnter/Exit (when one of a pair is a
// trigger) or OnCollisionEnter/Exit to the scripts on each collider's object as pairs start or stop
// overlapping; as in Unity, a pair of which neither moves with a rigidbody or character controller
// sends nothing. There is no collision response: bodies pass through each other.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool enabledValue = true;

        public bool isTrigger;

        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        internal virtual Vector3 WorldCenter { get { return transform.position; } }

        internal virtual float WorldRadius { get { return 0f; } }

        internal float ScaleFactor
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center = Vector3.zero;

        internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

        internal override float WorldRadius { get { return radius * ScaleFactor; } }
    }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 center = Vector3.zero;

        [NonSerialized] Vector3 lastMove;

        internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

        internal override float WorldRadius { get { return radius * ScaleFactor; } }

        /// <summary>
        /// Always false in this stub; in Unity it is true when the last Move touched something
        /// below the controller.
        /// </summary>
        public bool isGrounded { get { return false; } }

        public Vector3 velocity { get { return Time.deltaTime > 0f ? lastMove / Time.deltaTime : Vector3.zero; } }

        /// <summary>
        /// Moves by the whole motion, passing through any collider, and always returns None,
        /// whereas Unity stops the controller at colliders and reports the touched sides in the
        /// returned flags.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            lastMove = motion;
            transform.position += motion;
            return CollisionFlags.None;
        }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public float drag;
        /// <summary>
        /// Step never reads this, so nothing falls; Unity adds Physics.gravity on each step to
        /// every non-kinematic body that has it set.
        /// </summary>
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;

        [NonSerialized] internal Vector3 acceleration;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        /// <summary>
        /// Moves the transform at once; Unity applies MovePosition at the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }

        public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.Force) acceleration += force / mass;
            else if (mode == ForceMode.Acceleration) acceleration += force;
            else if (mode == ForceMode.Impulse) velocity += force / mass;
            else velocity += force;
        }

        public void AddRelativeForce(Vector3 force) { AddForce(rotation * force, ForceMode.Force); }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 force;
        public Vector3 relativeForce;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider thisCollider;
        public Collider otherCollider;
    }

    public class Collision
    {
        public Collider collider;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;

        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public static class Physics
    {
        static HashSet<long> touching = new HashSet<long>();
        static readonly Dictionary<long, KeyValuePair<Collider, Collider>> pairs = new Dictionary<long, KeyValuePair<Collider, Collider>>();
        static readonly Dictionary<Collider, Vector3> lastCenters = new Dictionary<Collider, Vector3>();

        // Enabled colliders of active scene objects whose sphere reaches into this one.
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Live().Where(c => Vector3.Distance(c.WorldCenter, position) <= radius + c.WorldRadius).ToArray();
        }

        static List<Collider> Live()
        {
            return Host.Components<Collider>().Where(c => c.enabled).ToList();
        }

        internal static void Forget()
        {
            touching.Clear();
            pairs.Clear();
            lastCenters.Clear();
        }

        // The body a collider moves with: its nearest rigidbody or character controller, else itself.
        static GameObject Body(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<Rigidbody>() != null || t.gameObject.GetComponent<CharacterController>() != null) return t.gameObject;
            return c.gameObject;
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody rb in Host.Components<Rigidbody>().ToList())
            {
                ConstantForce cf = rb.GetComponent<ConstantForce>();
                if (cf != null && cf.enabled) rb.AddForce(cf.force + rb.rotation * cf.relativeForce);
                if (!rb.isKinematic)
                {
                    rb.velocity += rb.acceleration * dt;
                    rb.velocity *= Math.Max(0f, 1f - rb.drag * dt);
                    if (rb.velocity.sqrMagnitude > 0f) rb.position += rb.velocity * dt;
                }
                rb.acceleration = Vector3.zero;
            }

            List<Collider> live = Live();
            var centers = live.ToDictionary(c => c, c => c.WorldCenter);
            var bodies = live.ToDictionary(c => c, Body);
            var moving = new HashSet<Collider>(live.Where(c => bodies[c].GetComponent<Rigidbody>() != null || bodies[c].GetComponent<CharacterController>() != null));
            var now = new HashSet<long>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (bodies[a] == bodies[b] || (!moving.Contains(a) && !moving.Contains(b))) continue;
                    if (Vector3.Distance(centers[a], centers[b]) >= a.WorldRadius + b.WorldRadius) continue;
                    if (a.GetInstanceID() > b.GetInstanceID()) { Collider t = a; a = b; b = t; }
                    long key = ((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID();
                    now.Add(key);
                    pairs[key] = new KeyValuePair<Collider, Collider>(a, b);
                }

            // Only Enter and Exit are sent; Unity also sends OnTriggerStay and OnCollisionStay on
            // each step that a pair keeps overlapping.
            foreach (long key in now.Where(k => !touching.Contains(k)).ToList())
                Contact(pairs[key].Key, pairs[key].Value, true, centers, dt);
            foreach (long key in touching.Where(k => !now.Contains(k)).ToList())
            {
                Collider a = pairs[key].Key, b = pairs[key].Value;
                if (centers.ContainsKey(a) && centers.ContainsKey(b)) Contact(a, b, false, centers, dt);
                pairs.Remove(key);
            }
            touching = now;
            lastCenters.Clear();
            foreach (var e in centers) lastCenters[e.Key] = e.Value;
        }

        static void Contact(Collider a, Collider b, bool enter, Dictionary<Collider, Vector3> centers, float dt)
        {
            if (a.isTrigger || b.isTrigger)
            {
                string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
                Host.SendToScripts(a.gameObject, message, b);
                Host.SendToScripts(b.gameObject, message, a);
                return;
            }
            // Any non-trigger pair with a moving side gets these messages, a character controller
            // or kinematic body included; Unity sends collision messages only when a non-kinematic
            // rigidbody takes part.
            string name = enter ? "OnCollisionEnter" : "OnCollisionExit";
            Vector3 relative = Velocity(a, centers, dt) - Velocity(b, centers, dt);
            Vector3 dir = (centers[b] - centers[a]).normalized;
            Vector3 point = centers[a] + dir * a.WorldRadius;
            Host.SendToScripts(a.gameObject, name, Hit(a, b, point, -dir, relative));
            Host.SendToScripts(b.gameObject, name, Hit(b, a, point, dir, -relative));
        }

        static Collision Hit(Collider self, Collider other, Vector3 point, Vector3 normal, Vector3 relative)
        {
            var contact = new ContactPoint { point = point, normal = normal, thisCollider = self, otherCollider = other };
            return new Collision { collider = other, relativeVelocity = relative, contacts = new[] { contact } };
        }

        static Vector3 Velocity(Collider c, Dictionary<Collider, Vector3> centers, float dt)
        {
            Vector3 last;
            return lastCenters.TryGetValue(c, out last) ? (centers[c] - last) / dt : Vector3.zero;
        }
    }
}
