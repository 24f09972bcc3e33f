// Stand-in for the Unity engine (Unity cannot be had here): the frame loop, bodies and contacts.
// No gravity and no collision response: a step moves bodies by their velocity and reports the
// boxes that overlap. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    /// <summary>
    /// Collider is a concrete box with its own size in this stub, unlike Unity, where Collider is
    /// abstract and size belongs to BoxCollider.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;
        // A box centred on the object.
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Time
    {
        /// <summary>
        /// This is one fixed 0.02 for every step and for both FixedUpdate and Update, unlike Unity,
        /// whose deltaTime follows real frame time.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    /// <summary>
    /// The host's own calls: run frames, and empty the scene.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                foreach (var behaviour in Live<MonoBehaviour>())
                {
                    if (!behaviour.started && behaviour && behaviour.gameObject.activeInHierarchy)
                    {
                        behaviour.started = true;
                        behaviour.Send("Start");
                    }
                }
                // Each step sends exactly one FixedUpdate per Update, unlike Unity, where the
                // count per frame depends on elapsed time.
                SendToAll("FixedUpdate");
                foreach (var body in Live<Rigidbody>())
                {
                    Move(body);
                }
                Contacts();
                SendToAll("Update");
                SendToAll("LateUpdate");
            }
        }

        public static void Clear()
        {
            objects.Clear();
            touching.Clear();
        }

        internal static List<T> Live<T>()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToList();
        }

        static void SendToAll(string message)
        {
            foreach (var behaviour in Live<MonoBehaviour>())
            {
                if (behaviour && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Send(message);
                }
            }
        }

        static void Move(Rigidbody body)
        {
            var step = body.velocity * Time.deltaTime;
            var frozen = body.constraints;
            body.transform.position = body.transform.position + new Vector3(
                frozen.HasFlag(RigidbodyConstraints.FreezePositionX) ? 0 : step.x,
                frozen.HasFlag(RigidbodyConstraints.FreezePositionY) ? 0 : step.y,
                frozen.HasFlag(RigidbodyConstraints.FreezePositionZ) ? 0 : step.z);
        }

        // A touch needs a Rigidbody on at least one side. Its first step sends OnCollisionEnter to
        // both objects; a trigger sends OnTriggerStay every step instead.
        static void Contacts()
        {
            var colliders = Live<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    if ((a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) || !Overlap(a, b))
                    {
                        continue;
                    }
                    // No OnTriggerEnter, OnTriggerExit, OnCollisionStay or OnCollisionExit is ever
                    // sent, unlike Unity.
                    now.Add((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendToAll("OnTriggerStay", b);
                        b.gameObject.SendToAll("OnTriggerStay", a);
                    }
                    else if (!touching.Contains((a, b)))
                    {
                        a.gameObject.SendToAll("OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        b.gameObject.SendToAll("OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            var d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) * 2 < a.size.x + b.size.x
                && Math.Abs(d.y) * 2 < a.size.y + b.size.y
                && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
        }
    }
}
