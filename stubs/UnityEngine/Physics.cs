// Stand-in for the Unity engine, not the engine itself: a flat ground at y = 0 and trigger boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public struct RaycastHit
    {
    }

    /// <summary>A box of the given size around its object's position.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Holds(Vector3 point)
        {
            Vector3 d = point - transform.position;
            return Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.y) <= size.y / 2 && Math.Abs(d.z) <= size.z / 2;
        }
    }

    public class CharacterController : Collider
    {
        readonly HashSet<Collider> inside = new HashSet<Collider>();

        /// <summary>Moves, never below the ground, then tells its object of each trigger it has just entered.</summary>
        public void Move(Vector3 motion)
        {
            Vector3 position = transform.position + motion;
            position.y = Math.Max(position.y, 0);
            transform.position = position;
            foreach (Collider trigger in Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.isTrigger).ToList())
            {
                if (!trigger.Holds(position))
                    inside.Remove(trigger);
                else if (inside.Add(trigger))
                    gameObject.SendMessage("OnTriggerEnter", trigger);
            }
        }
    }
}
