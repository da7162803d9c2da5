/*
 * Moves its object right at speed units per second, e.g. 0.75 per 0.05-second step.
 */
namespace GameScripts
{
	using UnityEngine;

	public class DominoSkill1 : MonoBehaviour
	{
		public float speed = 15f;

		private void Update()
		{
			transform.position += new Vector3(speed * Time.deltaTime, 0f, 0f);
		}
	}
}
