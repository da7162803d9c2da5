/*
 * Advances a runner by one Time.deltaTime step per OnUpdateState call, with constant rightward
 * speed and a jump arc under gravity; Awake caches the transform and must run first.
 */
namespace GameScripts
{
	using UnityEngine;

	public class CharacterController : MonoBehaviour
	{
		public float runVelocity = 5f;
		public float jumpVelocity = 10f;
		public float gravity = 30f;
		public bool isJump;

		protected Transform m_Transform;
		private float _velocityY;
		private float? _jumpFromY;

		protected virtual void Awake()
		{
			m_Transform = transform;
		}

		protected void OnUpdateState()
		{
			Vector3 position = m_Transform.position;
			position.x += runVelocity * Time.deltaTime;
			if(isJump && _jumpFromY == null) {
				_jumpFromY = position.y;
				_velocityY = jumpVelocity;
			}
			if(_jumpFromY != null) {
				position.y += _velocityY * Time.deltaTime;
				_velocityY -= gravity * Time.deltaTime;
				// With jumpVelocity 10, gravity 30 and 0.05-second steps, y drops to the start
				// height on the fifteenth step and snaps there.
				if(position.y <= _jumpFromY) {
					position.y = _jumpFromY.Value;
					_jumpFromY = null;
				}
			}
			m_Transform.position = position;
		}

		public virtual void ResetValue()
		{
			_jumpFromY = null;
		}
	}
}
