using System;
using System.Runtime.InteropServices;

namespace OpenGL4NetMath
{
    #region --- Matrix ---

    /// <summary>
    /// A 4x4 matrix, read by Vector4.Mult and Vector3.Mult: component i of m * v is the dot of
    /// m.m1i..m.m4i with v.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Matrix
    {
        #region Fields

        public float m11, m12, m13, m14;
        public float m21, m22, m23, m24;
        public float m31, m32, m33, m34;
        public float m41, m42, m43, m44;

        #endregion

        #region Static members

        /// <summary>
        /// A rotation by angle degrees about the axis (x, y, z), counter-clockwise when the axis
        /// points at the viewer: Rotation(90, 0, 0, 1) takes (1, 0, 0) to (0, 1, 0).
        /// </summary>
        /// <param name="angle">The angle in degrees.</param>
        /// <param name="x">The x component of the axis.</param>
        /// <param name="y">The y component of the axis.</param>
        /// <param name="z">The z component of the axis.</param>
        /// <returns>The rotation matrix, with w left unchanged.</returns>
        public static Matrix Rotation(float angle, float x, float y, float z)
        {
            Vector3 axis = new Vector3(x, y, z);
            axis.Normalize();
            x = axis.x;
            y = axis.y;
            z = axis.z;

            double radians = angle * Math.PI / 180.0;
            float c = (float)Math.Cos(radians);
            float s = (float)Math.Sin(radians);
            float t = 1 - c;

            Matrix m = new Matrix();
            m.m11 = t * x * x + c;     m.m21 = t * x * y - s * z; m.m31 = t * x * z + s * y;
            m.m12 = t * x * y + s * z; m.m22 = t * y * y + c;     m.m32 = t * y * z - s * x;
            m.m13 = t * x * z - s * y; m.m23 = t * y * z + s * x; m.m33 = t * z * z + c;
            m.m44 = 1;
            return m;
        }

        #endregion
    }
    #endregion
}
