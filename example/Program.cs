// The engine's part: builds a level and plays it.
using DORVOLIO.Enemies;
using DORVOLIO.Misc;
using UnityEngine;

namespace DORVOLIO
{
	public static class Program
	{
		public static Enemy Build(Vector3 heroPosition)
		{
			// Clearing the live list first keeps singletons and bullets from an earlier build out
			// of every Instance lookup.
			Scene.Clear();
			// Music comes first because each beat-driven component subscribes to
			// MusicController.Instance in OnEnable, which runs as soon as it is added.
			var music = new GameObject().AddComponent<AudioSource>().gameObject.AddComponent<MusicController>();
			// SetField also finds an auto-property's backing field, so this works whether Music is
			// a field or a property.
			Scene.SetField(music, "Music", new MusicTrack { song = new AudioClip() });
			new GameObject().AddComponent<GameFlowManager>();
			new GameObject().AddComponent<Hero>().transform.position = heroPosition;
			var blast = new GameObject();
			blast.transform.localScale = new Vector3(3, 3, 1);
			blast.AddComponent<SpriteRenderer>();
			blast.AddComponent<CircleCollider2D>();
			// Taking blast out of the scene below sends this bullet OnDisable, unsubscribing it
			// from the beats it joined when added, while the enemy keeps it as its bullet.
			var bullet = blast.AddComponent<AoeBullet>();
			Scene.SetField(bullet, "attackSprite", new Sprite());
			// A prefab is out of the scene.
			Object.Destroy(blast);
			var splash = new GameObject();
			splash.AddComponent<Animator>();
			// The Animator is added before Enemy so it already exists when the Enemy's Awake and
			// OnEnable run.
			var enemy = new GameObject().AddComponent<Animator>().gameObject.AddComponent<Enemy>();
			splash.transform.SetParent(enemy.transform, false);
			Scene.SetField(enemy, "bullet", bullet);
			Scene.SetField(enemy, "deathVfx", new GameObject());
			Scene.SetField(enemy, "bloodSplash", splash.AddComponent<BloodSplash>());
			return enemy;
		}

		public static void Play(float seconds)
		{
			// Fixed 0.125 s frames, exact in binary, so Play(5) runs 40 frames and Play(2.125f)
			// runs 17.
			for (var time = 0f; time < seconds; time += 0.125f)
				Scene.Frame(0.125f);
		}

		public static void Main()
		{
			var enemy = Build(new Vector3(0, 2, 0));
			MusicController.Instance.onBeat += () => Print("beat");
			Play(5);
			enemy.Die(Direction.Up);
			Print("enemy killed");
			Play(2);
			MusicController.Instance.StopMusic();
			Play(1);
			Print("music stopped");
		}

		/// <summary>
		/// Both singletons are looked up in the live scene on each call, so they must still be live
		/// when this prints.
		/// </summary>
		private static void Print(string what) =>
			System.Console.WriteLine($"{what}: hero health {Hero.Instance.Health}, enemies {GameFlowManager.Instance.EnemyCount}");
	}
}
