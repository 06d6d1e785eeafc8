/*
 * xUnit checks that build the example level and step it with fixed frames, then read animator
 * parameters, hero health, enemy count and bullet positions to test beat timing, aiming and
 * firing, and enemy death.
 */
using DORVOLIO;
using DORVOLIO.Enemies;
using DORVOLIO.Misc;
using UnityEngine;
using Xunit;

public class Tests
{
	/// <summary>
	/// A parameter that was never set reads as 0.
	/// </summary>
	private static float Param(Component owner, string name) => owner.GetComponent<Animator>().GetFloat(Animator.StringToHash(name));

	[Fact]
	public void MusicBeatsEarlyByOffsetUntilStopped()
	{
		Program.Build(new Vector3(0, 2, 0));
		var music = MusicController.Instance;
		var audio = music.GetComponent<AudioSource>();
		// SetField writes the backing field, since BeatOffset has a private setter.
		Scene.SetField(music.Music, "BeatOffset", 0.125f);
		var beats = 0;
		music.onBeat += () => beats++;
		Program.Play(1);
		music.StopMusic();
		Program.Play(1);
		// Beats are counted over both seconds, so the expected 2 leaves none after StopMusic,
		// while the clip stays assigned.
		Assert.Equal((2, false, music.Music.song), (beats, audio.isPlaying, audio.clip));
	}

	[Fact]
	public void EnemyAimsAndFiresEveryFourthBeat()
	{
		var enemy = Program.Build(new Vector3(-2, 1, 0));
		Program.Play(2.125f);
		var blast = Object.FindObjectOfType<AoeBullet>();
		// With the enemy at the origin, the hero at (-2,1,0) gives FromInput Left, since 4 > 1, so
		// the blast lands at ToDirection3D(Left) = (-1,0,0), and health drops from 3 to 2.
		Assert.Equal((2f, 1f, new Vector3(-1, 0, 0), 2), (Param(enemy, "AnimSpeed"), Param(enemy, "Shoot"), blast.transform.position, Hero.Instance.Health));
		// At (0,-3,0) FromInput gives Down, so the blast lands at (0,-1,0), 2 units from the hero,
		// and health must stay 2.
		Hero.Instance.transform.position = new Vector3(0, -3, 0);
		Program.Play(2);
		blast = Object.FindObjectOfType<AoeBullet>();
		var fired = (Param(enemy, "Direction"), blast.transform.position, Hero.Instance.Health, blast.GetComponent<SpriteRenderer>().sprite != null);
		Assert.Equal(((float)Direction.Down, new Vector3(0, -1, 0), 2, true), fired);
	}

	[Fact]
	public void DeadEnemySplashesAndFiresNoMore()
	{
		var enemy = Program.Build(new Vector3(0, 2, 0));
		var splash = Object.FindObjectOfType<BloodSplash>();
		Program.Play(1);
		enemy.Die(Direction.Left);
		Program.Play(2);
		var splashed = (GameFlowManager.Instance.EnemyCount, splash.transform.parent, Param(splash, "Direction"), Param(splash, "Splash"), Hero.Instance.Health);
		// Direction.Left reads as 2 and a set trigger reads as 1; health stays 3 because the dead
		// enemy fires no more.
		Assert.Equal((0, null, (float)Direction.Left, 1f, 3), splashed);
	}
}
