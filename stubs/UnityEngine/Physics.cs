// A plain stand-in for Unity's engine, not Unity: bodies, colliders, the pointer, and a raycast
// against axis-aligned boxes. There is no physics simulation.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float this[int index]
        {
            get { return index == 0 ? x : index == 1 ? y : z; }
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class Camera : Component
    {
        /// <summary>
        /// A ray along the camera's forward, +z, through the screen point, one world unit a pixel.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Ray(new Vector3(eye.x + position.x, eye.y + position.y, eye.z), new Vector3(0, 0, 1));
        }
    }

    public static class Input
    {
        private static readonly bool[] s_Buttons = new bool[3];

        /// <summary>
        /// The pointer on screen, in pixels; the host sets it from its own input.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button)
        {
            return s_Buttons[button];
        }

        /// <summary>
        /// Holds or lets go of a button; the host calls it from its own input.
        /// </summary>
        public static void SetMouseButton(int button, bool held)
        {
            s_Buttons[button] = held;
        }
    }

    /// <summary>
    /// An axis-aligned box of the given size, centred on its object's position.
    /// </summary>
    public class BoxCollider : Component
    {
        public Vector3 size;

        /// <summary>
        /// Whether the ray meets the box, and at what distance along it.
        /// </summary>
        internal bool Raycast(Ray ray, out float distance)
        {
            distance = 0;
            float far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float min = transform.position[axis] - size[axis] / 2 - ray.origin[axis];
                float max = min + size[axis];
                if (ray.direction[axis] == 0)
                {
                    if (min > 0 || max < 0)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = min / ray.direction[axis];
                float t2 = max / ray.direction[axis];
                distance = Math.Max(distance, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return distance <= far;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The ray against every box collider in the scene; the nearest one hit gives hitInfo.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (GameObject gameObject in Engine.objects)
            {
                BoxCollider box = gameObject.GetComponent<BoxCollider>();
                if (box != null && box.Raycast(ray, out float distance) && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Collision
    {
        internal Collision(Transform transform)
        {
            this.transform = transform;
        }

        /// <summary>
        /// The other body's transform.
        /// </summary>
        public Transform transform { get; }
    }
}
