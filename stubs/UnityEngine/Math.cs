// Stand-in for the Unity engine's vectors, colours, physics ray test and editor gizmos.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color black => new Color(0, 0, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);

        public static Color Lerp(Color a, Color b, float t) =>
            new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public static class Physics
    {
        // The nearest active sphere along the ray; one the ray starts inside is passed over.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            Vector3 d = direction.normalized;
            // Only SphereColliders can be hit, their radius ignores the object's scale and only
            // hitInfo.transform is filled; Unity tests every collider shape, scales a sphere's
            // radius with its transform and fills point, distance and the rest.
            foreach (SphereCollider s in Object.FindObjectsOfType<SphereCollider>())
            {
                Vector3 toCentre = s.transform.position - origin;
                float along = Vector3.Dot(toCentre, d);
                float missSquared = Vector3.Dot(toCentre, toCentre) - along * along;
                float r2 = s.radius * s.radius;
                float entry = along - (float)Math.Sqrt(Math.Max(0, r2 - missSquared));
                if (toCentre.magnitude > s.radius && along > 0 && missSquared <= r2 && entry < nearest)
                {
                    nearest = entry;
                    hitInfo.transform = s.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    // Records each shape drawn, for the host's view of the editor's Scene view.
    public static class Gizmos
    {
        internal static readonly List<string> drawn = new List<string>();
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius) =>
            drawn.Add(string.Format(CultureInfo.InvariantCulture, "sphere at {0} radius {1} {2}", center, radius, color));

        public static void DrawCube(Vector3 center, Vector3 size) => drawn.Add("cube at " + center + " size " + size + " " + color);
    }
}
