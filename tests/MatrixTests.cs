/*
 * Checks Matrix.Rotation through both Vector3.Mult and Vector4.Mult, and checks that a rotation
 * keeps a vector's length.
 */
using OpenGL4NetMath;
using Xunit;

namespace Tests
{
    public class MatrixTests
    {
        [Fact]
        public void rotationAboutZTurnsXToYThroughBothMultsAndKeepsLength()
        {
            // With c = 0 and s = 1, m11 is 0 and m12 is 1, so (1, 0, 0) maps to (0, 1, 0).
            Matrix m = Matrix.Rotation(90, 0, 0, 1);

            Vector3 r3 = Vector3.Mult(m, new Vector3(1, 0, 0));
            Assert.Equal(0, r3.x, 5);
            Assert.Equal(1, r3.y, 5);
            Assert.Equal(0, r3.z, 5);

            Vector4 r4 = new Vector4(1, 0, 0, 1);
            r4.Mult(ref m);
            Assert.Equal(0, r4.x, 5);
            Assert.Equal(1, r4.y, 5);
            Assert.Equal(0, r4.z, 5);
            Assert.Equal(1, r4.w, 5);

            Vector3 v = new Vector3(3, 4, 0);
            Vector3 r = Vector3.Mult(Matrix.Rotation(-37, 0, 0, 1), v);
            // (3, 4, 0) has a squared length of 25.
            Assert.Equal(25, Vector3.Dot(r, r), 3);
            Assert.NotEqual(v.x, r.x, 3);
        }
    }
}
