/*
 * Components driven by the music beat: enabling subscribes OnBeat, OnBeatPost and OnMusicStart to
 * the live MusicController's events and disabling removes them, so one must be live at both
 * points.
 */
using UnityEngine;

namespace DORVOLIO
{
	public abstract class BeatDrivenBehaviour : MonoBehaviour
	{
		protected void OnEnable()
		{
			var music = MusicController.Instance;
			music.onBeat += OnBeat;
			music.onBeatPost += OnBeatPost;
			music.onMusicStart += OnMusicStart;
		}

		protected void OnDisable()
		{
			var music = MusicController.Instance;
			music.onBeat -= OnBeat;
			music.onBeatPost -= OnBeatPost;
			music.onMusicStart -= OnMusicStart;
		}

		protected abstract void OnBeat();
		protected abstract void OnBeatPost();
		protected virtual void OnMusicStart() { }
	}
}
