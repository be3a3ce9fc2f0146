// Stand-in for UnityEngine.Color: an RGBA colour of floats. == and != compare as Unity does
// (the squared distance between the two colours as 4-vectors is below 1e-10).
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

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = 1f;
        }

        public static bool operator ==(Color lhs, Color rhs)
        {
            float dr = lhs.r - rhs.r;
            float dg = lhs.g - rhs.g;
            float db = lhs.b - rhs.b;
            float da = lhs.a - rhs.a;
            return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
        }

        public static bool operator !=(Color lhs, Color rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object other)
        {
            return other is Color c && r.Equals(c.r) && g.Equals(c.g) && b.Equals(c.b) && a.Equals(c.a);
        }

        /// <summary>
        /// The hash comes from System.HashCode.Combine, which is seeded anew in each process, so it
        /// differs between runs, unlike Unity's hash of the colour as a Vector4.
        /// </summary>
        public override int GetHashCode()
        {
            return System.HashCode.Combine(r, g, b, a);
        }
    }
}
