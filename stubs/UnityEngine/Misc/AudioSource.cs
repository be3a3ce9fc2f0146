// Stand-in for UnityEngine.AudioSource: keeps its volume (0..1, as Unity clamps it); Play and
// Stop make no sound.
using System;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        float m_Volume = 1f;

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Math.Clamp(value, 0f, 1f); }
        }

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
