// Stand-in for the Unity engine, which these machines lack: plain box physics, an orthographic camera
// looking along +z, and touch input that the player sets.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>An axis-aligned box at its transform's position.</summary>
    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 Middle => transform.position + center;

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = Middle, b = other.Middle;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
                && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2
                && Math.Abs(a.z - b.z) < (size.z + other.size.z) / 2;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest box on the mask's layers that a sphere swept along the ray (+z, the camera's
        /// only direction) meets within maxDistance.</summary>
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            foreach (var go in EngineHost.objects)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                var box = go.GetComponent<BoxCollider>();
                if (box is null || !box.enabled) continue;
                Vector3 c = box.Middle, half = box.size * 0.5f;
                float dx = Math.Max(Math.Abs(ray.origin.x - c.x) - half.x, 0), dy = Math.Max(Math.Abs(ray.origin.y - c.y) - half.y, 0);
                float distance = c.z - half.z - radius - ray.origin.z;
                if (dx * dx + dy * dy > radius * radius || distance < 0 || distance > maxDistance) continue;
                if (hitInfo.collider is null || distance < hitInfo.distance) hitInfo = new RaycastHit { collider = box, distance = distance };
            }
            return hitInfo.collider is not null;
        }
    }

    /// <summary>Orthographic, looking along +z; the screen is pixelWidth by pixelHeight.</summary>
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 540, pixelHeight = 960;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in EngineHost.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera camera) return camera;
                return null;
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var c = transform.position;
            float halfHeight = orthographicSize, halfWidth = orthographicSize * pixelWidth / pixelHeight;
            return new Vector3(c.x + (2 * position.x - 1) * halfWidth, c.y + (2 * position.y - 1) * halfHeight, c.z + position.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];

        /// <summary>Set by the player for one frame; the engine clears them after it.</summary>
        public static Touch[] touches
        {
            get => current;
            set
            {
                current = value;
                if (value.Length > 0) mousePosition = value[0].position;
            }
        }

        /// <summary>Follows the first touch, as on a phone.</summary>
        public static Vector3 mousePosition { get; private set; }
    }
}
