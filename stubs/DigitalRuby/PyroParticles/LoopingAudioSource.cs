// Replacement for the missing part of the Digital Ruby fire asset: plays an AudioSource in a loop,
// fading in over the start time and out over the stop time once stopped.
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public class LoopingAudioSource
    {
        readonly float startTime, stopTime, fullVolume;
        bool stopping;

        public AudioSource AudioSource { get; private set; }

        public LoopingAudioSource(MonoBehaviour script, AudioSource audioSource, float startTime, float stopTime)
        {
            AudioSource = audioSource;
            this.startTime = startTime;
            this.stopTime = stopTime;
            if (audioSource == null) return;
            fullVolume = audioSource.volume;
            audioSource.loop = true;
        }

        public void Play()
        {
            if (AudioSource == null) return;
            stopping = false;
            AudioSource.volume = startTime > 0 ? 0 : fullVolume;
            AudioSource.Play();
        }

        public void Stop()
        {
            stopping = true;
        }

        public void Update()
        {
            if (AudioSource == null || !AudioSource.isPlaying) return;
            if (stopping)
            {
                AudioSource.volume = stopTime > 0 ? AudioSource.volume - fullVolume * Time.deltaTime / stopTime : 0;
                if (AudioSource.volume <= 0)
                {
                    AudioSource.volume = 0;
                    AudioSource.Stop();
                }
            }
            else if (AudioSource.volume < fullVolume)
            {
                AudioSource.volume = Mathf.Clamp(AudioSource.volume + fullVolume * Time.deltaTime / startTime, 0, fullVolume);
            }
        }
    }
}
