/*
 * Trigger sets the sibling Animator's Direction float from the given direction, then fires its
 * Splash trigger.
 */
using DORVOLIO.Misc;
using UnityEngine;

namespace DORVOLIO
{
	public class BloodSplash : MonoBehaviour
	{
		public void Trigger(Direction direction)
		{
			var animator = GetComponent<Animator>();
			animator.SetFloat(Animator.StringToHash("Direction"), DirectionHelpers.ToAnimatorParam(direction));
			animator.SetTrigger(Animator.StringToHash("Splash"));
		}
	}
}
