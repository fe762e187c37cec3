// Stand-in for the Unity engine's physics as the game's scripts use it: box colliders along the
// world axes, ray casts and trigger overlaps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// Only position and center place the box; unlike Unity's BoxCollider, it ignores the
        /// object's rotation and scale.
        /// </summary>
        internal Vector3 Min { get { return transform.position + center - size / 2; } }
        internal Vector3 Max { get { return transform.position + center + size / 2; } }

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 min = Min, max = Max, otherMin = other.Min, otherMax = other.Max;
            for (int axis = 0; axis < 3; axis++)
                if (min[axis] >= otherMax[axis] || otherMin[axis] >= max[axis])
                    return false;
            return true;
        }

        /// <summary>The distance along the ray to the box, or -1 when the ray misses it or starts in it.</summary>
        internal float Distance(Vector3 origin, Vector3 direction)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            Vector3 min = Min, max = Max;
            for (int axis = 0; axis < 3; axis++)
            {
                if (direction[axis] == 0)
                {
                    if (origin[axis] <= min[axis] || origin[axis] >= max[axis])
                        return -1;
                    continue;
                }
                float a = (min[axis] - origin[axis]) / direction[axis], b = (max[axis] - origin[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near > far || near < 0 ? -1 : near;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Cast(origin, direction, float.PositiveInfinity, out hitInfo);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return Cast(origin, direction, maxDistance, out _);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Cast(ray.origin, ray.direction, float.PositiveInfinity, out hitInfo);
        }

        /// <summary>Finds the nearest solid box along the ray, leaving out triggers and a box that
        /// holds the ray's origin.</summary>
        static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            direction = direction.normalized;
            // Triggers are always left out here, while Unity's ray casts hit them by default
            // unless queriesHitTriggers is turned off.
            foreach (var box in Boxes().Where(b => !b.isTrigger))
            {
                float distance = box.Distance(origin, direction);
                if (distance >= 0 && distance <= hitInfo.distance)
                    hitInfo = new RaycastHit { distance = distance, collider = box };
            }
            return hitInfo.collider != null;
        }

        internal static List<BoxCollider> Boxes()
        {
            return Engine.Live().SelectMany(o => o.components.OfType<BoxCollider>()).ToList();
        }

        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>Sends OnTriggerEnter, OnTriggerStay and OnTriggerExit to both objects of each
        /// pair of boxes, one of them a trigger, that start, go on or stop overlapping.</summary>
        internal static void Triggers()
        {
            var boxes = Boxes();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            // Any overlapping pair with a trigger counts here; Unity also requires a Rigidbody on
            // one of the two objects before it sends trigger messages.
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach (var pair in now)
                Tell(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p)))
                Tell(pair, "OnTriggerExit");
            touching = now;
        }

        static void Tell((BoxCollider a, BoxCollider b) pair, string message)
        {
            Engine.SendAll(pair.a.gameObject, message, pair.b);
            Engine.SendAll(pair.b.gameObject, message, pair.a);
        }

        internal static void Reset()
        {
            touching.Clear();
        }
    }
}
