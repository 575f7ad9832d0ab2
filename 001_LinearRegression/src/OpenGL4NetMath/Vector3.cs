using System;
using System.Runtime.InteropServices;

namespace OpenGL4NetMath
{
    #region --- Vector3 ---

    /// <summary>
    /// A three-dimensional vector.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector3
    {
        #region Fields

        /// <summary>
        /// The X component of this instance.
        /// </summary>
        public float x;

        /// <summary>
        /// The Y component of this instance.
        /// </summary>
        public float y;

        /// <summary>
        /// The Z component of this instance.
        /// </summary>
        public float z;

        #endregion

        #region --- Constructors ---

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="x">The x component of the Vector3.</param>
        /// <param name="y">The y component of the Vector3.</param>
        /// <param name="z">The z component of the Vector3.</param>
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        #endregion

        #region Member methods

        /// <summary>
        /// Brings the vector to unit length; a zero vector becomes NaN, as in Vector4.
        /// </summary>
        public void Normalize()
        {
            float length = (float)Math.Sqrt(x * x + y * y + z * z);
            x /= length;
            y /= length;
            z /= length;
        }

        #endregion

        #region Static members

        public static Vector3 Cross(Vector3 v1, Vector3 v2)
        {
            return new Vector3(v1.y * v2.z - v1.z * v2.y,
                               v1.z * v2.x - v1.x * v2.z,
                               v1.x * v2.y - v1.y * v2.x);
        }

        public static float Dot(Vector3 v1, Vector3 v2)
        {
            return v1.x * v2.x + v1.y * v2.y + v1.z * v2.z;
        }

        /// <summary>
        /// Column-vector convention, as Vector4.Mult(ref Matrix, ref Vector4, out Vector4):
        /// result = m * v, with v taken as a direction (w = 0).
        /// </summary>
        public static Vector3 Mult(Matrix m, Vector3 v)
        {
            return new Vector3(m.m11 * v.x + m.m21 * v.y + m.m31 * v.z,
                               m.m12 * v.x + m.m22 * v.y + m.m32 * v.z,
                               m.m13 * v.x + m.m23 * v.y + m.m33 * v.z);
        }

        /// <summary>
        /// Returns v1 - v2; operand order matters.
        /// </summary>
        public static Vector3 operator -(Vector3 v1, Vector3 v2)
        {
            return new Vector3(v1.x - v2.x, v1.y - v2.y, v1.z - v2.z);
        }

        #endregion
    }
    #endregion
}
