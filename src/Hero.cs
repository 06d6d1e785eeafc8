/*
 * Singleton hero whose health starts at 3; Damage subtracts without clamping.
 */
using DORVOLIO.Misc;
using UnityEngine;

namespace DORVOLIO
{
	public class Hero : SingletonMonoBehaviour<Hero>
	{
		[field: SerializeField] public int Health { get; private set; } = 3;

		public void Damage(int amount) => Health -= amount;
	}
}
