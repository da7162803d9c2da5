/*
 * Heals the player by 1 on the first frame after enabling and then every healingTime seconds,
 * deactivating itself after durationTime or on any trigger contact.
 */
namespace GameScripts
{
	using UnityEngine;

	public class EdgerSkill2 : MonoBehaviour
	{
		public FollowMovement follow;

		public float healingTime = 3f;
		public float durationTime = 6f;

		private float _currentHealingTime;
		private float _currentDurationTime;

		public PlayerHealth playerHealth
		{
			get; set;
		}

		private void OnEnable()
		{
			// Starting at zero makes the first heal immediate.
			_currentHealingTime = 0f;
			_currentDurationTime = durationTime;
		}

		private void Update()
		{
			_currentHealingTime -= Time.deltaTime;
			if(_currentHealingTime <= 0) {
				_currentHealingTime = healingTime;
				playerHealth.Healing(1, false);
			}	
			_currentDurationTime -= Time.deltaTime;
			if(_currentDurationTime <= 0)
				Despawn();
		}

		private void OnTriggerEnter2D(Collider2D other)
		{
			Despawn();
		}

		private void Despawn()
		{
			gameObject.SetActive(false);
		}
	}
}
