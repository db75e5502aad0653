using UnityEngine;

namespace DigitalRuby.PyroParticles
{
	/// <summary>
	/// Base form of fire constant script
	/// </summary>
	public class FireConstantBaseScript : FireBaseScript
	{
		/// <summary>
		/// The looping audio source
		/// </summary>
		[HideInInspector]
		public LoopingAudioSource LoopingAudioSource;

		protected override void Awake()
		{
			base.Awake();
			// Created after base.Awake, using that base's AudioSource, StartTime and StopTime.
			LoopingAudioSource = new LoopingAudioSource(this, AudioSource, StartTime, StopTime);
			// A duration of 1e9 seconds keeps the effect running until Stop is called.
			Duration = 1e9f;
		}

		protected override void Update()
		{
			base.Update();
			LoopingAudioSource.Update();
		}

		protected override void Start()
		{
			base.Start();
			LoopingAudioSource.Play();

		}

		public override void Stop()
		{
			// The looping audio is stopped before the base stop runs.
			LoopingAudioSource.Stop();
			base.Stop();
		}
	}
}
