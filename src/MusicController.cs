/*
 * Plays the assigned track's clip through this object's AudioSource and raises beat events at a
 * fixed interval while playing. Awake caches the AudioSource before Start can begin playback.
 * Update adds frame time and, each time a beat is due, raises the pre, main and post beat events
 * in that order. StartMusic and StopMusic reset the timer and set the flag that Update checks.
 */
using System;
using DORVOLIO.Misc;
using NaughtyAttributes;
using UnityEngine;

namespace DORVOLIO
{
    public class MusicController : SingletonMonoBehaviour<MusicController>
    {
        [field: SerializeField] public MusicTrack Music { get; private set; }
        [SerializeField] private bool playOnAwake = true;
        private AudioSource audioSource;
        private float beatTimer;

        public event Action onBeat;
        public event Action onBeatPre;
        public event Action onBeatPost;
        public event Action onMusicStart;
        public event Action onMusicEnd;
        public bool PlayingMusic { get; private set; }

        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }

        private void Start()
        {
            if (playOnAwake)
                StartMusic();
        }

        private void Update()
        {
            if(PlayingMusic)
            {
                beatTimer += Time.deltaTime;
                // The offset fires beats early: with duration 0.5 and offset 0.1, a beat fires
                // once the timer passes 0.4.
                if (beatTimer + Music.BeatOffset > Music.BeatDuration)
                {
                    // Subtracting keeps leftover time, so a timer of 0.42 becomes -0.08 and the
                    // next beat comes a full 0.5 later.
                    beatTimer -= Music.BeatDuration;
                    onBeatPre?.Invoke();
                    onBeat?.Invoke();
                    onBeatPost?.Invoke();
                }
            }
        }

        [Button]
        public void StartMusic()
        {
            PlayingMusic = true;
            beatTimer = 0;
            audioSource.clip = Music.song;
            audioSource.Play();
            onMusicStart?.Invoke();
        }

        [Button]
        public void StopMusic()
        {
            PlayingMusic = false;
            beatTimer = 0;
            audioSource.Stop();
            onMusicEnd?.Invoke();
        }
    }
}
