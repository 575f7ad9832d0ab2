using OpenGL4NetMath;

namespace ShapeDemo
{
    /// <summary>
    /// One constraint on the shape's points: a point fixture pins point getID(0) at getPoint(), a
    /// distance fixture keeps points getID(0) and getID(1) getValue() pixels apart, and an angle
    /// fixture keeps the counter-clockwise angle from arm getID(0) to arm getID(2), about corner
    /// getID(1), at getValue() degrees.
    /// </summary>
    class Fixture
    {
        private FixtureType type;
        private int[] ids;
        private Vector2 point;
        private float value;

        /// <summary>
        /// A point fixture.
        /// </summary>
        /// <param name="id">The index of the pinned point.</param>
        /// <param name="point">Where the point belongs.</param>
        public Fixture(int id, Vector2 point)
        {
            this.type = FixtureType.FIXTURE_TYPE_POINT;
            this.ids = new int[] { id };
            this.point = point;
        }

        /// <summary>
        /// A distance fixture.
        /// </summary>
        /// <param name="id0">The index of the first point.</param>
        /// <param name="id1">The index of the second point.</param>
        /// <param name="distance">The distance between them, in pixels.</param>
        public Fixture(int id0, int id1, float distance)
        {
            this.type = FixtureType.FIXTURE_TYPE_DISTANCE;
            this.ids = new int[] { id0, id1 };
            this.value = distance;
        }

        /// <summary>
        /// An angle fixture.
        /// </summary>
        /// <param name="id0">The index of the point at the end of the first arm.</param>
        /// <param name="id1">The index of the corner.</param>
        /// <param name="id2">The index of the point at the end of the second arm.</param>
        /// <param name="ccwAngle">The counter-clockwise angle from the first arm to the second, in
        /// degrees.</param>
        public Fixture(int id0, int id1, int id2, float ccwAngle)
        {
            this.type = FixtureType.FIXTURE_TYPE_ANGLE;
            this.ids = new int[] { id0, id1, id2 };
            this.value = ccwAngle;
        }

        public FixtureType getFixtureType()
        {
            return type;
        }

        public int getID(int i)
        {
            return ids[i];
        }

        public Vector2 getPoint()
        {
            return point;
        }

        public float getValue()
        {
            return value;
        }
    }
}
