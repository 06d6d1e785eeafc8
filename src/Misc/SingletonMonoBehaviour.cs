/*
 * Instance searches the scene on every access; nothing is cached.
 */
using UnityEngine;

namespace DORVOLIO.Misc
{
	public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
	{
		public static T Instance => FindObjectOfType<T>();
	}
}
