// Stand-in for the Unity engine (UnityEngine): vectors, quaternions, colours, matrices and Mathf,
// with only the operators the scripts use.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Degrees about z, then x, then y, as Unity applies them.</summary>
        public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);

        static Quaternion Axis(float degrees, float ax, float ay, float az)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(u x v) + 2u x (u x v), with u the vector part.
            float cx = q.y * v.z - q.z * v.y, cy = q.z * v.x - q.x * v.z, cz = q.x * v.y - q.y * v.x;
            return new Vector3(
                v.x + 2 * (q.w * cx + q.y * cz - q.z * cy),
                v.y + 2 * (q.w * cy + q.z * cx - q.x * cz),
                v.z + 2 * (q.w * cz + q.x * cy - q.y * cx));
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Matrix4x4
    {
        public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;

        public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

        public static Matrix4x4 TRS(Vector3 p, Quaternion q, Vector3 s) => new Matrix4x4
        {
            m00 = (1 - 2 * (q.y * q.y + q.z * q.z)) * s.x, m01 = 2 * (q.x * q.y - q.w * q.z) * s.y, m02 = 2 * (q.x * q.z + q.w * q.y) * s.z, m03 = p.x,
            m10 = 2 * (q.x * q.y + q.w * q.z) * s.x, m11 = (1 - 2 * (q.x * q.x + q.z * q.z)) * s.y, m12 = 2 * (q.y * q.z - q.w * q.x) * s.z, m13 = p.y,
            m20 = 2 * (q.x * q.z - q.w * q.y) * s.x, m21 = 2 * (q.y * q.z + q.w * q.x) * s.y, m22 = (1 - 2 * (q.x * q.x + q.y * q.y)) * s.z, m23 = p.z,
            m33 = 1
        };
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }
}
