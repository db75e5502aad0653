// Replacement for the missing part of the Digital Ruby fire asset: the base fire effect, which starts,
// runs for its Duration and stops.
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public class FireBaseScript : MonoBehaviour
    {
        // The effect's sound.
        public AudioSource AudioSource;

        // Seconds the effect takes to start and to stop.
        public float StartTime = 1;
        public float StopTime = 1;

        // Seconds the effect runs before it stops by itself.
        public float Duration = 2;

        float elapsed;

        public bool Running { get; private set; }

        protected virtual void Awake() { }

        protected virtual void Start()
        {
            Running = true;
        }

        protected virtual void Update()
        {
            if (!Running) return;
            elapsed += Time.deltaTime;
            if (elapsed >= Duration) Stop();
        }

        public virtual void Stop()
        {
            Running = false;
        }
    }
}
