/*
 * Holds the player object; Awake publishes the latest instance through the static field.
 */
namespace GameScripts
{
	using UnityEngine;

	public class GameController : MonoBehaviour
	{
		public static GameController instance;

		public GameObject player;

		private void Awake()
		{
			instance = this;
		}
	}
}
