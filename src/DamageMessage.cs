/*
 * Reports each trigger contact through the static onDamage event as the touched object plus this
 * damage.
 */
namespace GameScripts
{
	using UnityEngine;

	public class DamageMessage : MonoBehaviour
	{
		public static event System.Action<GameObject, int> onDamage;

		public int damage;

		private void OnTriggerEnter2D(Collider2D other)
		{
			onDamage?.Invoke(other.gameObject, damage);
		}
	}
}
