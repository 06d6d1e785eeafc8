/*
 * Beat-driven base for projectiles that subclasses fire in a given Direction.
 */
using DORVOLIO.Misc;

namespace DORVOLIO.Enemies
{
	public abstract class Bullet : BeatDrivenBehaviour
	{
		public abstract void Fire(Direction direction);
	}
}
