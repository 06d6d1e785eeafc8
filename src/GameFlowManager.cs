/*
 * Scene-wide singleton that only holds a settable count of enemies.
 */
using DORVOLIO.Misc;

namespace DORVOLIO
{
	public class GameFlowManager : SingletonMonoBehaviour<GameFlowManager>
	{
		public int EnemyCount { get; set; }
	}
}
