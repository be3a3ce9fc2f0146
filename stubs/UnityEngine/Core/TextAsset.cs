// Stand-in for UnityEngine.TextAsset: a shipped file under Resources/ as Resources.Load gives it.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        internal TextAsset(string name, byte[] bytes) { m_Name = name; m_Bytes = bytes; }

        public byte[] bytes { get { return m_Bytes; } }
    }
}
