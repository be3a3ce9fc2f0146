// Stand-in for UnityEngine.TextAsset: a shipped file under Resources/ as Resources.Load gives it.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        internal TextAsset() { m_Bytes = new byte[0]; }
        internal TextAsset(string name, byte[] bytes) { m_Name = name; m_Bytes = bytes; }

        public string text
        {
            get
            {
                // A UTF-8 byte order mark is not part of the text (as Unity reads it).
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public byte[] bytes { get { return m_Bytes; } }
        public override string ToString() { return text; }
    }
}
