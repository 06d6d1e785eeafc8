/*
 * Handles an enemy that aims at the hero on every beat and fires a bullet on a fixed beat cycle.
 * OnBeatPost counts beats and starts the shoot animation one beat before Shoot spawns the bullet.
 * The GameFlowManager enemy count goes up in Start and back down in Die.
 */
using DORVOLIO.Misc;
using UnityEngine;

namespace DORVOLIO.Enemies
{
	public class Enemy : BeatDrivenBehaviour
	{
		[SerializeField] private int shootCooldown = 4;
		[SerializeField] private Bullet bullet;
		[SerializeField] private GameObject deathVfx;
		[SerializeField] private BloodSplash bloodSplash;
		[SerializeField] private int shootOffset;
		[SerializeField] private bool spawnBulletOnSelf;

		private Direction aimDirection = Direction.Right;

		private Direction AimDirection
		{
			get => aimDirection;
			set => aimDirection = value;
		}

		private int shootCooldownCounter;
		private Animator animator;
		
		private int ANIM_SHOOT = Animator.StringToHash("Shoot");
		private int ANIM_DIR = Animator.StringToHash("Direction");
		private int ANIM_SPEED = Animator.StringToHash("AnimSpeed");

		private bool shooting;

		private void Awake()
		{
			animator = GetComponent<Animator>();
		}

		private void Start()
		{
			GameFlowManager.Instance.EnemyCount++;
		}

		protected override void OnMusicStart()
		{
			animator.Rebind();
			animator.Update(0);
			// Sets the animator speed to the inverse of the beat duration, so animations keep pace
			// with the music's tempo.
			animator.SetFloat(ANIM_SPEED, 1f / MusicController.Instance.Music.BeatDuration);
		}

		protected override void OnBeat()
		{
			AimDirection = DirectionHelpers.FromInput(Hero.Instance.transform.position - transform.position);
			animator.SetFloat(ANIM_DIR, DirectionHelpers.ToAnimatorParam(AimDirection));
		}

		protected override void OnBeatPost()
		{
			shootCooldownCounter++;
			// With cooldown 4 and offset 0, counter 3 triggers the animation and counter 4 shoots.
			// A nonzero offset only moves the first shot earlier.
			if(shootCooldownCounter + shootOffset == shootCooldown - 1)
			{
				animator.SetTrigger(ANIM_SHOOT);
				shooting = true;
			}
			if (shootCooldownCounter + shootOffset >= shootCooldown)
			{
				// Subtracting instead of resetting keeps the period fixed. With offset 1 the
				// counter drops to -1 and fires again four beats later.
				shootCooldownCounter -= shootCooldown;
				Shoot();
			}
		}

		protected virtual void Shoot()
		{
			// The bullet spawns one unit ahead in the aim direction, or on the enemy itself when
			// spawnBulletOnSelf is set.
			var bulletInstance = Instantiate(bullet, transform.position + (spawnBulletOnSelf ? 0: 1) * DirectionHelpers.ToDirection3D(AimDirection), Quaternion.identity);
			bulletInstance.Fire(AimDirection);
			shooting = false;
		}

		public void Die(Direction direction)
		{
			Instantiate(deathVfx, transform.position, Quaternion.identity);
			bloodSplash.Trigger(direction);
			// Detaching the splash keeps it alive after the enemy object is destroyed.
			bloodSplash.transform.SetParent(null, true);
			GameFlowManager.Instance.EnemyCount--;
			Destroy(gameObject);
		}
	}
}
