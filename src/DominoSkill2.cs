/*
 * Each Update moves the object by originAttackDirection times speed times Time.deltaTime, so the
 * direction's length scales the speed; sendDamage finds the DamageMessage on the same object.
 */
namespace GameScripts
{
	using UnityEngine;

	public class DominoSkill2 : MonoBehaviour
	{
		public float speed = 15f;
		public Vector2 originAttackDirection;

		public Transform m_Transform
		{
			get { return transform; }
		}

		public DamageMessage sendDamage
		{
			get { return GetComponent<DamageMessage>(); }
		}

		private void Update()
		{
			float distance = speed * Time.deltaTime;
			m_Transform.position += new Vector3(originAttackDirection.x * distance, originAttackDirection.y * distance, 0f);
		}
	}
}
