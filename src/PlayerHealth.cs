/*
 * Adds amount to currentHealth and caps it at maxHealth unless overMax is set; e.g. 4 plus 3 gives
 * 5.
 */
namespace GameScripts
{
	using UnityEngine;

	public class PlayerHealth : MonoBehaviour
	{
		public int maxHealth = 5;
		public int currentHealth;

		public void Healing(int amount, bool overMax)
		{
			currentHealth += amount;
			if(!overMax && currentHealth > maxHealth)
				currentHealth = maxHealth;
		}
	}
}
