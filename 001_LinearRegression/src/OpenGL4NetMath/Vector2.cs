using System;
using System.Runtime.InteropServices;

namespace OpenGL4NetMath
{
    #region --- Vector2 ---

    /// <summary>
    /// A two-dimensional vector.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector2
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

        #endregion

        #region --- Constructors ---

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="x">The x component of the Vector2.</param>
        /// <param name="y">The y component of the Vector2.</param>
        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        #endregion

        #region Public Members

        #region Properties

        /// <summary>
        /// Each read returns a fresh zero vector.
        /// </summary>
        public static Vector2 Zero
        {
            get { return new Vector2(0.0f, 0.0f); }
        }

        /// <summary>
        /// Gets the square of the vector length (magnitude).
        /// </summary>
        public float SqrLength
        {
            get { return x * x + y * y; }
        }

        /// <summary>
        /// Gets the length (magnitude) of the vector.
        /// </summary>
        /// <see cref="Vector2.SqrLength"/>
        public float Length
        {
            get { return (float)Math.Sqrt(x * x + y * y); }
        }

        #endregion

        #region Member methods

        /// <summary>
        /// Brings the vector to unit length; a zero vector becomes NaN, as in Vector4.
        /// </summary>
        public void Normalize()
        {
            float length = this.Length;
            x /= length;
            y /= length;
        }

        public void Mult(float c)
        {
            x *= c;
            y *= c;
        }

        #endregion

        #endregion

        #region Static members

        public static float Dot(Vector2 v1, Vector2 v2)
        {
            return v1.x * v2.x + v1.y * v2.y;
        }

        public static Vector2 operator +(Vector2 v1, Vector2 v2)
        {
            return new Vector2(v1.x + v2.x, v1.y + v2.y);
        }

        /// <summary>
        /// Returns v1 - v2; operand order matters.
        /// </summary>
        public static Vector2 operator -(Vector2 v1, Vector2 v2)
        {
            return new Vector2(v1.x - v2.x, v1.y - v2.y);
        }

        public static Vector2 operator *(Vector2 v, float c)
        {
            return new Vector2(v.x * c, v.y * c);
        }

        #endregion
    }
    #endregion
}
