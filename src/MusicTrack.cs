/*
 * Serializable song settings; BeatDuration is 60/bpm seconds, so the default 120 bpm gives 0.5 s
 * beats.
 */
using System;
using UnityEngine;

namespace DORVOLIO
{
	[Serializable]
	public class MusicTrack
	{
		public AudioClip song;
		[SerializeField] private float bpm = 120;
		[field: SerializeField] public float BeatOffset { get; private set; }

		public float BeatDuration => 60f / bpm;
	}
}
