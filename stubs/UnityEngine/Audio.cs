// Stand-in for the Unity engine: audio clips and sources that keep time, with no sound.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        /// <summary>
        /// Only the name and length are kept; channels and stream are ignored, unlike Unity, which
        /// makes a clip that holds samples.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = lengthSamples / (float)frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        public bool isPlaying;

        public void Play()
        {
            time = 0;
            isPlaying = true;
        }

        public void Stop()
        {
            time = 0;
            isPlaying = false;
        }

        internal void Advance()
        {
            if (isPlaying)
            {
                time += Time.deltaTime;
                if (time >= clip.length)
                {
                    Stop();
                }
            }
        }
    }
}
