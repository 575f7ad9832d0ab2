/*
 * Supplies a four-float vector value type with x, y, z, w laid out sequentially, so memory order
 * matches field order for marshaling. Member methods such as Add, Sub, Mult and Normalize change
 * the instance in place, while the static methods and operators leave their inputs alone and
 * return or write out a new value. Most operations come in by-value, ref and out forms that
 * compute the same result; ref passes avoid copying the struct and out forms write straight into
 * caller storage. Every matrix product ends in one of two out routines that differ only in which
 * matrix index is summed over.
 */
using System;
using System.Runtime.InteropServices;

namespace OpenGL4NetMath
{
    #region --- Vector4 ---

    /// <summary>
    /// A four-dimensional vector.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector4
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
        public  float z;

        /// <summary>
        /// The W component of this instance.
        /// </summary>
        public  float w;

        #endregion

        /// <summary>
        /// Uses only x, y and z and sets w to 0; e.g. (1,0,0,a) cross (0,1,0,b) gives (0,0,1,0).
        /// Being marked Obsolete, every call draws a compiler warning pointing to the static Cross,
        /// which computes the same value.
        /// </summary>
        [System.Obsolete("Use static function instead")]
        public Vector4 Cross(ref Vector4 v)
        {
            Vector4 result = new Vector4();

            result.x = this.y * v.z - this.z * v.y;
            result.y = this.z * v.x - this.x * v.z;
            result.z = this.x * v.y - this.y * v.x;
            result.w = 0f;

            return result;
        }

        /// <summary>
        /// Sums all four products, w included, so it equals the 3D dot product whenever either w is
        /// 0.
        /// </summary>
        [System.Obsolete("Use static function instead")]
        public float Dot(ref Vector4 v)
        {
            return x * v.x + y * v.y + z * v.z + w * v.w;
        }
        #region --- Constructors ---

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="x">The x component of the Vector4.</param>
        /// <param name="y">The y component of the Vector4.</param>
        /// <param name="z">The z component of the Vector4.</param>
        /// <param name="w">The w component of the Vector4.</param>
        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>
        /// Constructs a new Vector4 with w set to 0.
        /// </summary>
        /// <param name="x">The x component of the Vector4.</param>
        /// <param name="y">The y component of the Vector4.</param>
        /// <param name="z">The z component of the Vector4.</param>
        public Vector4( float x, float y, float z )
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = 0f;
        }

        /// <summary>
        /// Constructs a new Vector4 from the given Vector3.
        /// </summary>
        /// <param name="v">The Vector3 to copy components from.</param>
        public Vector4(Vector3 v)
        {
            this.x = v.x;
            this.y = v.y;
            this.z = v.z;
            this.w = 0.0f;
        }

        /// <summary>
        /// Constructs a new Vector4 from the given Vector3.
        /// </summary>
        /// <param name="v">The Vector3 to copy components from.</param>
        /// <param name="w">the w value to assign</param>
        public Vector4(Vector3 v,float w)
        {
            this.x = v.x;
            this.y = v.y;
            this.z = v.z;
            this.w = w;
        }

        #endregion
        #region Public Members

        #region Properties

        /// <summary>
        /// Returns a fresh value on every read; new Vector4() already holds zeros, so the explicit
        /// assignment only makes the value plain.
        /// </summary>
        public static Vector4 Zero
        {
            get
            {
                Vector4 result = new Vector4();
                result.x = result.y = result.z = result.w = 0.0f;
                return result;
            }
        }

        /// <summary>
        /// Gets the square of the vector length (magnitude).
        /// </summary>
        public float SqrLength
        {
            get
            {
                return x * x + y * y + z * z + w * w;
            }
        }

        /// <summary>
        /// Gets the length (magnitude) of the vector.
        /// </summary>
        /// <see cref="Vector4.SqrLength"/>
        public float Length
        {
            get
            {
                return (float)Math.Sqrt(x * x + y * y + z * z + w * w);
            }
        }

        #endregion

        #region Member methods
        /// <summary>
        /// Brings the vector to unit length
        /// </summary>
        public void Normalize()
        {
            // Divides by the four-component length, so w counts too; e.g. (0,3,4,0) becomes
            // (0,0.6,0.8,0). A zero vector divides 0 by 0 and every component becomes NaN, since
            // float division does not throw.
            float length = this.Length;
            x /= length;
            y /= length;
            z /= length;
            w /= length;
        }

        /// <summary>
        /// Sets this to m times this via the routine that sums m.m1j..m.m4j per result component.
        /// The copy into v is required: that routine writes res.x before reading v.x for res.y, and
        /// without the copy res and v would both be this, so later components would read
        /// already-changed values.
        /// </summary>
        public void Mult(ref Matrix m)
        {
            Vector4 v = this;
            Vector4.Mult(ref m, ref v, out this);
        }

        /// <summary>
        /// Like Mult(ref Matrix) but with the vector on the left, via the routine that sums
        /// m.mj1..m.mj4; the copy into v is needed for the same aliasing reason.
        /// </summary>
        public void PreMult(ref Matrix m)
        {
            Vector4 v = this;
            Vector4.Mult(ref v, ref m, out this);
        }

        /// <summary>
        /// Component-wise product, not a dot product; e.g. (1,2,3,4) times (2,2,2,0) gives
        /// (2,4,6,0). The ref overload only saves copying v2; the result is the same.
        /// </summary>
        public void Mult(ref Vector4 v2)
        {
            x *= v2.x;
            y *= v2.y;
            z *= v2.z;
            w *= v2.w;
        }

        public void Mult(Vector4 v2)
        {
            x *= v2.x;
            y *= v2.y;
            z *= v2.z;
            w *= v2.w;
        }

        public void Mult(float c)
        {
            x *= c;
            y *= c;
            z *= c;
            w *= c;
        }

        /// <summary>
        /// In-place members change the variable they are called on; on a value read from a property
        /// getter or a readonly field the call changes a temporary copy and the stored value stays
        /// as it was.
        /// </summary>
        public void Sub(ref Vector4 v2)
        {
            x -= v2.x;
            y -= v2.y;
            z -= v2.z;
            w -= v2.w;
        }

        public void Sub(Vector4 v2)
        {
            x -= v2.x;
            y -= v2.y;
            z -= v2.z;
            w -= v2.w;
        }

        public void Add(ref Vector4 v2)
        {
            x += v2.x;
            y += v2.y;
            z += v2.z;
            w += v2.w;
        }

        public void Add(Vector4 v2)
        {
            x += v2.x;
            y += v2.y;
            z += v2.z;
            w += v2.w;
        }
        #endregion
        #endregion

        #region Static members

        /// <summary>
        /// Static cross product: the w of both inputs is ignored and the result's w is 0.
        /// </summary>
        public static Vector4 Cross(ref Vector4 v1, ref Vector4 v2)
        {
            Vector4 result = new Vector4();

            result.x = v1.y * v2.z - v1.z * v2.y;
            result.y = v1.z * v2.x - v1.x * v2.z;
            result.z = v1.x * v2.y - v1.y * v2.x;
            result.w = 0f;

            return result;
        }

        public static Vector4 Cross(Vector4 v1, Vector4 v2)
        {
            Vector4 result = new Vector4();

            result.x = v1.y * v2.z - v1.z * v2.y;
            result.y = v1.z * v2.x - v1.x * v2.z;
            result.z = v1.x * v2.y - v1.y * v2.x;
            result.w = 0f;

            return result;
        }

        /// <summary>
        /// res must be a different variable from v1 and v2: res.x is written before res.y reads
        /// v1.x and v2.x, so aliasing would feed the new x into later components.
        /// </summary>
        public static void Cross(ref Vector4 v1, ref Vector4 v2, out Vector4 res)
        {
            res.x = v1.y * v2.z - v1.z * v2.y;
            res.y = v1.z * v2.x - v1.x * v2.z;
            res.z = v1.x * v2.y - v1.y * v2.x;
            res.w = 0f;
        }

        /// <summary>
        /// Four-component dot product, the static equivalent of the obsolete member Dot.
        /// </summary>
        public static float Dot(ref Vector4 v1, ref Vector4 v2)
        {
            return v1.x * v2.x + v1.y * v2.y + v1.z * v2.z + v1.w * v2.w;
        }

        public static float Dot(Vector4 v1, Vector4 v2)
        {
            return v1.x * v2.x + v1.y * v2.y + v1.z * v2.z + v1.w * v2.w;
        }

        public static void Dot(ref Vector4 v1, ref Vector4 v2, out float res)
        {
            res = v1.x * v2.x + v1.y * v2.y + v1.z * v2.z + v1.w * v2.w;
        }



        /// <summary>
        /// Wrappers that return what the out overload below computes; m and v are only read.
        /// </summary>
        public static Vector4 Mult(ref Matrix m, ref Vector4 v)
        {
            Vector4 r;
            Vector4.Mult(ref m, ref v, out r);
            return r;
        }

        public static Vector4 Mult(ref Matrix m, Vector4 v)
        {
            Vector4 r;
            Vector4.Mult(ref m, ref v, out r);
            return r;
        }

        public static Vector4 Mult(Matrix m, Vector4 v)
        {
            Vector4 r;
            Vector4.Mult(ref m, ref v, out r);
            return r;
        }

        /// <summary>
        /// Each result component j sums m.m1j*x + m.m2j*y + m.m3j*z + m.m4j*w. E.g. with 1 on the
        /// diagonal, m41 = 3, other entries 0 and v = (1,2,3,1), res.x = 1 + 3 = 4 while y, z, w
        /// pass through. res must not be the same variable as v, since later lines read v after
        /// res.x is written.
        /// </summary>
        public static void Mult(ref Matrix m, ref Vector4 v, out Vector4 res)
        {
            res.x = m.m11 * v.x + m.m21 * v.y + m.m31 * v.z + m.m41 * v.w;
            res.y = m.m12 * v.x + m.m22 * v.y + m.m32 * v.z + m.m42 * v.w;
            res.z = m.m13 * v.x + m.m23 * v.y + m.m33 * v.z + m.m43 * v.w;
            res.w = m.m14 * v.x + m.m24 * v.y + m.m34 * v.z + m.m44 * v.w;
        }

        public static Vector4 Mult(ref Vector4 v, ref Matrix m)
        {
            Vector4 r;
            Vector4.Mult(ref v, ref m, out r);
            return r;
        }

        public static Vector4 Mult(Vector4 v, ref Matrix m)
        {
            Vector4 r;
            Vector4.Mult(ref v, ref m, out r);
            return r;
        }

        public static Vector4 Mult(Vector4 v, Matrix m )
        {
            Vector4 r;
            Vector4.Mult(ref v, ref m, out r);
            return r;
        }

        /// <summary>
        /// Each result component i sums m.mi1*x + m.mi2*y + m.mi3*z + m.mi4*w, the index order
        /// swapped from the routine above. With the same matrix (diagonal 1, m41 = 3) and v =
        /// (1,2,3,1), res.x stays 1 and res.w = 3*1 + 1*1 = 4. Again res must not alias v.
        /// </summary>
        public static void Mult(ref Vector4 v, ref Matrix m, out Vector4 res)
        {
            res.x = m.m11 * v.x + m.m12 * v.y + m.m13 * v.z + m.m14 * v.w;
            res.y = m.m21 * v.x + m.m22 * v.y + m.m23 * v.z + m.m24 * v.w;
            res.z = m.m31 * v.x + m.m32 * v.y + m.m33 * v.z + m.m34 * v.w;
            res.w = m.m41 * v.x + m.m42 * v.y + m.m43 * v.z + m.m44 * v.w;
        }

        /// <summary>
        /// Static component-wise product; same value as the member Mult(Vector4) and operator
        /// *(Vector4, Vector4), with both inputs unchanged.
        /// </summary>
        public static Vector4 Mult(ref Vector4 v1, ref Vector4 v2)
        {
            Vector4 res = v1;
            res.x *= v2.x;
            res.y *= v2.y;
            res.z *= v2.z;
            res.w *= v2.w;
            return res;
        }

        public static Vector4 Mult(Vector4 v1, Vector4 v2)
        {
            Vector4 res = v1;
            res.x *= v2.x;
            res.y *= v2.y;
            res.z *= v2.z;
            res.w *= v2.w;
            return res;
        }

        public static void Mult(ref Vector4 v1, ref Vector4 v2, out Vector4 res)
        {
            // Copying v1 into res first means res may be the same variable as v1 but not v2, since
            // the copy would overwrite v2 before its components are read.
            res = v1;
            res.x *= v2.x;
            res.y *= v2.y;
            res.z *= v2.z;
            res.w *= v2.w;
        }

        /// <summary>
        /// Scales all four components, w included; e.g. (1,2,3,1) times 2 gives (2,4,6,2).
        /// </summary>
        public static Vector4 Mult(ref Vector4 v, float c)
        {
            Vector4 res = v;
            res.x *= c;
            res.y *= c;
            res.z *= c;
            res.w *= c;
            return res;
        }



        public static Vector4 Mult(Vector4 v, float c)
        {
            Vector4 res = v;
            res.x *= c;
            res.y *= c;
            res.z *= c;
            res.w *= c;
            return res;
        }

        public static void Mult(ref Vector4 v, float c, out Vector4 res)
        {
            res = v;
            res.x *= c;
            res.y *= c;
            res.z *= c;
            res.w *= c;
        }



        /// <summary>
        /// Returns v1 minus v2 component-wise; order matters, e.g. (5,5,5,5) minus (1,2,3,4) gives
        /// (4,3,2,1).
        /// </summary>
        public static Vector4 Sub(ref Vector4 v1, ref Vector4 v2)
        {
            Vector4 res = v1;
            res.x -= v2.x;
            res.y -= v2.y;
            res.z -= v2.z;
            res.w -= v2.w;
            return res;
        }

        public static Vector4 Sub(Vector4 v1, Vector4 v2)
        {
            Vector4 res = v1;
            res.x -= v2.x;
            res.y -= v2.y;
            res.z -= v2.z;
            res.w -= v2.w;
            return res;
        }

        public static void Sub(ref Vector4 v1, ref Vector4 v2, out Vector4 res)
        {
            // As with the component-wise out Mult, res may alias v1 but not v2.
            res = v1;
            res.x -= v2.x;
            res.y -= v2.y;
            res.z -= v2.z;
            res.w -= v2.w;
        }

        public static Vector4 Add(ref Vector4 v1, ref Vector4 v2)
        {
            Vector4 res = v1;
            res.x += v2.x;
            res.y += v2.y;
            res.z += v2.z;
            res.w += v2.w;
            return res;
        }

        public static Vector4 Add(Vector4 v1, Vector4 v2)
        {
            Vector4 res = v1;
            res.x += v2.x;
            res.y += v2.y;
            res.z += v2.z;
            res.w += v2.w;
            return res;
        }

        public static void Add(ref Vector4 v1, ref Vector4 v2, out Vector4 res)
        {
            res = v1;
            res.x += v2.x;
            res.y += v2.y;
            res.z += v2.z;
            res.w += v2.w;
        }

        /// <summary>
        /// Calculate the component-wise minimum of two vectors
        /// </summary>
        /// <param name="v1">First operand</param>
        /// <param name="v2">Second operand</param>
        /// <returns>The component-wise minimum</returns>
        public static Vector4 Min(ref Vector4 v1, ref Vector4 v2)
        {
            // Takes each component's minimum on its own, so the result can mix values from both
            // inputs; e.g. (1,5,0,0) and (3,2,0,0) give (1,2,0,0).
            Vector4 result = new Vector4();
            result.x = Math.Min(v1.x, v2.x);
            result.y = Math.Min(v1.y, v2.y);
            result.z = Math.Min(v1.z, v2.z);
            result.w = Math.Min(v1.w, v2.w);
            return result;
        }

        public static Vector4 Min(Vector4 v1, Vector4 v2)
        {
            Vector4 result = new Vector4();
            result.x = Math.Min(v1.x, v2.x);
            result.y = Math.Min(v1.y, v2.y);
            result.z = Math.Min(v1.z, v2.z);
            result.w = Math.Min(v1.w, v2.w);
            return result;
        }

        /// <summary>
        /// Calculate the component-wise minimum of two vectors
        /// </summary>
        /// <param name="v1">First operand</param>
        /// <param name="v2">Second operand</param>
        /// <param name="res">The component-wise minimum</param>
        public static void Min(ref Vector4 v1, ref Vector4 v2, out Vector4 res)
        {
            // Each line reads only the component it writes, so res may be the same variable as v1
            // or v2.
            res.x = Math.Min(v1.x, v2.x);
            res.y = Math.Min(v1.y, v2.y);
            res.z = Math.Min(v1.z, v2.z);
            res.w = Math.Min(v1.w, v2.w);
        }

        /// <summary>
        /// Calculate the component-wise maximum of two vectors
        /// </summary>
        /// <param name="v1">First operand</param>
        /// <param name="v2">Second operand</param>
        /// <returns>The component-wise maximum</returns>
        public static Vector4 Max(ref Vector4 v1, ref Vector4 v2)
        {
            Vector4 result = new Vector4();
            result.x = Math.Max(v1.x, v2.x);
            result.y = Math.Max(v1.y, v2.y);
            result.z = Math.Max(v1.z, v2.z);
            result.w = Math.Max(v1.w, v2.w);
            return result;
        }

        public static Vector4 Max(Vector4 v1, Vector4 v2)
        {
            Vector4 result = new Vector4();
            result.x = Math.Max(v1.x, v2.x);
            result.y = Math.Max(v1.y, v2.y);
            result.z = Math.Max(v1.z, v2.z);
            result.w = Math.Max(v1.w, v2.w);
            return result;
        }

        /// <summary>
        /// Calculate the component-wise maximum of two vectors
        /// </summary>
        /// <param name="v1">First operand</param>
        /// <param name="v2">Second operand</param>
        /// <param name="res">The component-wise maximum</param>
        public static void Max(ref Vector4 v1, ref Vector4 v2, out Vector4 res)
        {
            res.x = Math.Max(v1.x, v2.x);
            res.y = Math.Max(v1.y, v2.y);
            res.z = Math.Max(v1.z, v2.z);
            res.w = Math.Max(v1.w, v2.w);
        }

        /// <summary>
        /// Clamp a vector to the given minimum and maximum vectors
        /// </summary>
        /// <param name="vec">Input vector</param>
        /// <param name="min">Minimum vector</param>
        /// <param name="max">Maximum vector</param>
        /// <returns>The clamped vector</returns>
        public static Vector4 Clamp(ref Vector4 vec, ref Vector4 min, ref Vector4 max)
        {
            Vector4 result = new Vector4();
            // Raises to min first, then lowers to max, so max wins when a min component exceeds
            // the matching max; e.g. vec.x = 5, min.x = 3, max.x = 2 gives 2, and vec.x = -1,
            // min.x = 0, max.x = 2 gives 0.
            result.x = Math.Min(max.x, Math.Max(vec.x, min.x));
            result.y = Math.Min(max.y, Math.Max(vec.y, min.y));
            result.z = Math.Min(max.z, Math.Max(vec.z, min.z));
            result.w = Math.Min(max.w, Math.Max(vec.w, min.w));
            return result;
        }

        public static Vector4 Clamp(Vector4 vec, Vector4 min, Vector4 max)
        {
            Vector4 result = new Vector4();
            result.x = Math.Min(max.x, Math.Max(vec.x, min.x));
            result.y = Math.Min(max.y, Math.Max(vec.y, min.y));
            result.z = Math.Min(max.z, Math.Max(vec.z, min.z));
            result.w = Math.Min(max.w, Math.Max(vec.w, min.w));
            return result;
        }

        /// <summary>
        /// Clamp a vector to the given minimum and maximum vectors
        /// </summary>
        /// <param name="vec">Input vector</param>
        /// <param name="min">Minimum vector</param>
        /// <param name="max">Maximum vector</param>
        /// <param name="res">The clamped vector</param>
        public static void Clamp(ref Vector4 vec, ref Vector4 min, ref Vector4 max, out Vector4 res)
        {
            res.x = Math.Min(max.x, Math.Max(vec.x, min.x));
            res.y = Math.Min(max.y, Math.Max(vec.y, min.y));
            res.z = Math.Min(max.z, Math.Max(vec.z, min.z));
            res.w = Math.Min(max.w, Math.Max(vec.w, min.w));
        }

          /// <summary>
        /// Clamp a vector between 0 and 1
        /// </summary>
        /// <param name="vec">Input vector</param>
        /// <returns>The clamped vector</returns>
        public static Vector4 Clamp(ref Vector4 vec)
        {
            Vector4 result = new Vector4();
            // Fixed bounds 0 and 1 in every component, w included; e.g. (-0.5, 0.3, 2, 1) becomes
            // (0, 0.3, 1, 1).
            result.x = Math.Min(1f, Math.Max(vec.x,0f));
            result.y = Math.Min(1f, Math.Max(vec.y, 0f));
            result.z = Math.Min(1f, Math.Max(vec.z, 0f));
            result.w = Math.Min(1f, Math.Max(vec.w, 0f));
            return result;
        }

        public static Vector4 Clamp(Vector4 vec)
        {
            Vector4 result = new Vector4();
            result.x = Math.Min(1f, Math.Max(vec.x, 0f));
            result.y = Math.Min(1f, Math.Max(vec.y, 0f));
            result.z = Math.Min(1f, Math.Max(vec.z, 0f));
            result.w = Math.Min(1f, Math.Max(vec.w, 0f));
            return result;
        }

          /// <summary>
        /// Clamp a vector between 0 and 1
        /// </summary>
        /// <param name="vec">Input vector</param>
        /// <param name="res">The clamped vector</param>
        public static void Clamp(ref Vector4 vec, out Vector4 res)
        {
            res.x = Math.Min(1f, Math.Max(vec.x, 0f));
            res.y = Math.Min(1f, Math.Max(vec.y, 0f));
            res.z = Math.Min(1f, Math.Max(vec.z, 0f));
            res.w = Math.Min(1f, Math.Max(vec.w, 0f));
        }

        /// <summary>
        /// Component-wise product like Mult(Vector4, Vector4); it is neither a dot nor a cross
        /// product.
        /// </summary>
        public static Vector4 operator *(Vector4 v1, Vector4 v2)
        {
            Vector4 res = v1;
            res.x *= v2.x;
            res.y *= v2.y;
            res.z *= v2.z;
            res.w *= v2.w;
            return res;
        }

        public static Vector4 operator *(Vector4 v1, float c)
        {
            Vector4 res = v1;
            res.x *= c;
            res.y *= c;
            res.z *= c;
            res.w *= c;
            return res;
        }

        /// <summary>
        /// Lets the scalar stand on either side; both orders give the same result.
        /// </summary>
        public static Vector4 operator *(float c, Vector4 v1)
        {
            Vector4 res = v1;
            res.x *= c;
            res.y *= c;
            res.z *= c;
            res.w *= c;
            return res;
        }

        /// <summary>
        /// Assigns all four fields of res, which the compiler requires before an unassigned struct
        /// local can be returned.
        /// </summary>
        public static Vector4 operator -(Vector4 v1, Vector4 v2)
        {
            Vector4 res;
            res.x = v1.x - v2.x;
            res.y = v1.y - v2.y;
            res.z = v1.z - v2.z;
            res.w = v1.w - v2.w;
            return res;
        }

        public static Vector4 operator +(Vector4 v1, Vector4 v2)
        {
            Vector4 res;
            res.x = v1.x + v2.x;
            res.y = v1.y + v2.y;
            res.z = v1.z + v2.z;
            res.w = v1.w + v2.w;
            return res;
        }

        public override string ToString()
        {
            // String.Format without a format provider uses the current culture, so the decimal
            // separator in the text depends on it.
            return String.Format("[ {0}; {1}; {2}; {3} ]", x, y, z, w);
        }

        public static int SizeInBytes
        {
            // Measures the struct's unmanaged size; with four sequential floats this is 16 bytes.
            get { return Marshal.SizeOf(typeof(Vector4)); }
        }

        #endregion
    }
    #endregion
}
