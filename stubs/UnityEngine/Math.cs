// Stand-in for the Unity engine: vector and rotation math, handed on to System.Numerics.
using System;
using Num = System.Numerics;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Rad2Deg = 180 / MathF.PI;

        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public Vector2 normalized => ((Vector3)this).normalized;

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal Num.Vector3 V => new Num.Vector3(x, y, z);

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => V.Length();
        /// <summary>
        /// Only an exact zero length is returned unchanged in this stub; Unity returns the zero
        /// vector for any length at or below 1e-5.
        /// </summary>
        public Vector3 normalized => magnitude == 0 ? this : new Vector3(Num.Vector3.Normalize(V));

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.V + b.V);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.V - b.V);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.V);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.V * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Num.Vector3.Lerp(a.V, b.V, Math.Clamp(t, 0, 1)));

        /// <summary>Turns a's direction toward b's about the origin while its length goes from a's to b's.</summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float from = a.magnitude, to = b.magnitude;
            Num.Vector3 start = a.V / from, end = b.V / to;
            float cos = Math.Clamp(Num.Vector3.Dot(start, end), -1, 1);
            Num.Vector3 side = end - start * cos;
            if (from == 0 || to == 0 || side.Length() < 1e-6f) return Lerp(a, b, t);
            float angle = MathF.Acos(cos) * t;
            return new Vector3((start * MathF.Cos(angle) + Num.Vector3.Normalize(side) * MathF.Sin(angle)) * (from + (to - from) * t));
        }
    }

    public struct Quaternion
    {
        const float Rad = MathF.PI / 180;
        readonly Num.Quaternion q;

        Quaternion(Num.Quaternion q) => this.q = q;

        public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);

        /// <summary>Degrees about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));

        public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(Num.Quaternion.CreateFromAxisAngle(axis.normalized.V, angle * Rad));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(Num.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));

        public static Vector3 operator *(Quaternion rotation, Vector3 v) => new Vector3(Num.Vector3.Transform(v.V, rotation.q));
    }
}
