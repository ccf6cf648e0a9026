// A stand-in for the Unity engine, not the engine: each collider is an axis-aligned box at its
// transform's world position, sized by its localScale.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class MeshCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        // Moves one axis at a time, and takes back an axis whose move would overlap another collider.
        public void Move(Vector3 motion)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                Vector3 before = transform.position;
                Vector3 after = before;
                after[axis] += motion[axis];
                transform.position = after;
                Vector3 half = transform.localScale * 0.5f;
                if (Physics.Colliders(~0).Any(c => c.gameObject != gameObject && Physics.Gaps(c, after, half).All(gap => gap < 0f)))
                {
                    transform.position = before;
                }
            }
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public static class Physics
    {
        // Enabled colliders of live objects whose layer is in the mask.
        internal static IEnumerable<Collider> Colliders(int layerMask)
        {
            return Engine.objects.Where(o => (layerMask & 1 << o.layer) != 0).SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled);
        }

        // How far the point lies outside the collider's box on each axis, the box grown by margin.
        internal static float[] Gaps(Collider collider, Vector3 point, Vector3 margin)
        {
            Vector3 center = collider.transform.position;
            Vector3 scale = collider.transform.localScale;
            return Enumerable.Range(0, 3).Select(i => Math.Abs(point[i] - center[i]) - Math.Abs(scale[i]) / 2f - margin[i]).ToArray();
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders(layerMask).Any(c => Gaps(c, position, new Vector3()).Sum(gap => Math.Max(gap, 0f) * Math.Max(gap, 0f)) <= radius * radius);
        }

        // The nearest box that the ray enters within maxDistance; a box around the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            foreach (Collider collider in Colliders(layerMask))
            {
                float enter = float.NegativeInfinity;
                float exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float half = Math.Abs(collider.transform.localScale[i]) / 2f;
                    float near = (collider.transform.position[i] - half - origin[i]) / direction[i];
                    float far = (collider.transform.position[i] + half - origin[i]) / direction[i];
                    enter = Math.Max(enter, Math.Min(near, far));
                    exit = Math.Min(exit, Math.Max(near, far));
                }
                if (enter <= exit && enter >= 0f && enter <= maxDistance)
                {
                    maxDistance = enter;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
