/*
 * Handles an area bullet that starts in a telegraph state and deals damage only when Fire is
 * called. Fire switches it to the attack sprite, then damages the hero if the hero is inside the
 * circle, and the next beat destroys it.
 */
using DORVOLIO.Misc;
using UnityEngine;

namespace DORVOLIO.Enemies
{
	[RequireComponent(typeof(CircleCollider2D), typeof(SpriteRenderer))]
	public class AoeBullet : Bullet
	{
		private enum State
		{
			Telegraphing,
			Damaging
		}

		private State state;
		private SpriteRenderer spriteRenderer;
		[SerializeField] private Sprite telegraphSprite;
		[SerializeField] private Sprite attackSprite;

		private void Awake()
		{
			spriteRenderer = GetComponent<SpriteRenderer>();
		}

		protected override void OnBeat()
		{
			if (state == State.Damaging)
				Destroy(gameObject);
		}

		protected override void OnBeatPost()
		{
		}

		public override void Fire(Direction direction)
		{
			state = State.Damaging;
			spriteRenderer.sprite = attackSprite;
			// The hero counts as hit when the distance is below the collider radius scaled by the
			// x scale, so a uniform scale is assumed.
			if (Vector3.Distance(Hero.Instance.transform.position, transform.position) <
			 	GetComponent<CircleCollider2D>().radius * transform.lossyScale.x)
			 	Hero.Instance.Damage(1);
		}
	}
}
