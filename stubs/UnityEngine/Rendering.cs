// A plain stand-in for Unity's engine, not Unity: colours and materials, with nothing drawn.
namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Material
    {
        public Color color;
    }

    public class MeshRenderer : Component
    {
        /// <summary>
        /// The renderer's own material, shared with no other renderer.
        /// </summary>
        public Material material { get; } = new Material();
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }
}
