/*
 * Four directions, with helpers that turn an input vector into one, and one into an animator value
 * or a unit vector.
 */
using UnityEngine;

namespace DORVOLIO.Misc
{
	public enum Direction
	{
		Up,
		Down,
		Left,
		Right
	}

	public static class DirectionHelpers
	{
		public static Direction FromInput(Vector3 input)
		{
			// Comparing squares compares magnitudes; ties go vertical, so (1,1) gives Up and a
			// zero vector gives Down.
			if (input.x * input.x > input.y * input.y)
				return input.x > 0 ? Direction.Right : Direction.Left;
			return input.y > 0 ? Direction.Up : Direction.Down;
		}

		public static float ToAnimatorParam(Direction direction) => (float)direction;

		/// <summary>
		/// The array order matches the enum order, so Left, index 2, gives (-1,0,0).
		/// </summary>
		public static Vector3 ToDirection3D(Direction direction) =>
			new[] { new Vector3(0, 1, 0), new Vector3(0, -1, 0), new Vector3(-1, 0, 0), new Vector3(1, 0, 0) }[(int)direction];
	}
}
