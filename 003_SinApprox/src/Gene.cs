using OpenGL4NetMath;
namespace SinApprox
{
    // Simple gene class for SinApprox.
    struct Gene
    {
        public float amplitude;
        public float frequency;
        public float phase;
    }
}
