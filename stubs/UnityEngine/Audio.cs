// Stand-in for the Unity engine (UnityEngine): audio. Plain: nothing is heard. A source keeps its
// settings and counts as playing from Play until its clip's length has passed (or Stop/Pause).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        bool m_Playing;
        float m_StartTime;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public int priority = 128;
        public float spatialBlend;
        public float dopplerLevel = 1f;
        public float minDistance = 1f;
        public float maxDistance = 500f;

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || clip == null) return false;
                if (loop) return true;
                float speed = Mathf.Abs(pitch);
                return speed > 0f && Time.time - m_StartTime < clip.length / speed;
            }
        }

        public void Play() { m_Playing = true; m_StartTime = Time.time; }
        public void Stop() { m_Playing = false; }
        public void Pause() { m_Playing = false; }
    }
}
