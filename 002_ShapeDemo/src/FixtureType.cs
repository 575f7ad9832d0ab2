/*
 * Kinds of constraint a fixture sets: target point, distance, or angle.
 */
using OpenGL4NetMath;

namespace ShapeDemo
{
    enum FixtureType{
        FIXTURE_TYPE_POINT = 0,
        FIXTURE_TYPE_DISTANCE = 1,
        FIXTURE_TYPE_ANGLE = 2,
    }
}
