/*
 * Drives a companion ninja that starts at the target's position running at fastRunSpeed and drops
 * back to its original speed once far enough ahead. It also uses a brief melee collider, a
 * shuriken and a fan of darts. Awake reads skill damage, builds the darts and subscribes to the
 * static damage event. OnEnable then resets position and health, so target must already be set by
 * Awake.
 */
namespace GameScripts
{
	using UnityEngine;

	public class DominoSkill3 : CharacterController
	{
		public enum NinjutsuState
		{
			FastMove,
			NormalMove
		}

		public SkillData skillData;
		public Transform spawnSkillPoint;
		public GameObject baseAttackCollider;
		public DominoSkill1 skillShuriken;
		public DominoSkill2 prefabSkillDarts;
		public ParticleSystem efxNinjutsuDeath;
		public float fastRunSpeed = 20f;
		public float dartsAttackDegree = 120f;

		private float _originRunSpeed;
		/// <summary>
		/// Seconds the melee collider stays active after BaseAttack.
		/// </summary>
		private float _baseAttackTime = 0.1f;
		private float _currentBaseAttackTime;
		private NinjutsuState _currentNinjutsuState;

		public DominoSkill2[]	skillDarts;

		public float offsetX = 1.5f;

		public Transform target
		{
			get;
			set;
		}

		public int dominoIndex
		{
			get;
			set;
		}

		public int originHealth
		{
			get; set;
		}

		public int currentHealth
		{
			get; private set;
		}

		public bool isDeath
		{
			get {
				return currentHealth <= 0;
			}
			// Assigning true zeroes health and deactivates the object; assigning false does
			// nothing.
			set {
				if(value) {
					Hide ();
				}
			}
		}

		public NinjutsuState currentNinjutsuState
		{
			get {
				return _currentNinjutsuState;
			}
			set {
				// Re-assigning the current state is ignored, so the exit and enter handlers run
				// only on a real change.
				if(_currentNinjutsuState == value)
					return;

				OnExitNinjutsuState(_currentNinjutsuState);
				OnEnterNinjutsuState(value);
			}
		}

		private void OnEnterNinjutsuState(NinjutsuState enterState)
		{
			_currentNinjutsuState = enterState;
			switch(enterState) {
			case NinjutsuState.FastMove:
				runVelocity = fastRunSpeed;
				break;
			case NinjutsuState.NormalMove:
				runVelocity = _originRunSpeed;
				break;
			}
		}

		private void OnExitNinjutsuState(NinjutsuState exitState)
		{
		}

		private void OnUpdateNinjutsuState()
		{
			switch(_currentNinjutsuState) {
			case NinjutsuState.FastMove:
				// Leaves fast movement once this character is more than offsetX times dominoIndex
				// ahead of the target on x: with 1.5 and index 2, once over 3 units ahead.
				if(m_Transform.position.x - target.position.x > offsetX * dominoIndex)
					currentNinjutsuState = NinjutsuState.NormalMove;
				break;
			default:
				break;
			}
		}

		protected override void Awake ()
		{
			base.Awake ();
			
			// Captured before any state change, so NormalMove can restore the base speed after
			// FastMove overrides it.
			_originRunSpeed = runVelocity;

			baseAttackCollider.GetComponent<DamageMessage>().damage = skillData.baseAttack.damage;

			// Darts alternate above and below the start angle, and direction is (sin, cos), so PI
			// / 2 points along +x; 3 darts over 120 degrees give a 40 degree step and angles 90,
			// 50 and 130.
			float deltaを = dartsAttackDegree / skillDarts.Length * Mathf.Deg2Rad;
			float 初期を = Mathf.PI / 2;
			// An even count starts half a step above PI / 2: 4 darts give 105, 75, 135 and 45.
			if(skillDarts.Length % 2 == 0)
				初期を = Mathf.PI / 2 + deltaを / 2;
			float を = 初期を;
			for(int i = 0; i < skillDarts.Length; ++i)
			{
				// skillDarts must already be sized; each slot gets an inactive copy parented to
				// the game controller.
				skillDarts[i] = Object.Instantiate(prefabSkillDarts, GameController.instance.transform);
				skillDarts[i].gameObject.SetActive(false);
				skillDarts[i].sendDamage.damage = skillData.skill2.damage;
				if(i % 2 == 0)
				{
					を = 初期を + deltaを * (i / 2);
				}
				else
				{
					を = 初期を - deltaを * ((i + 1) / 2);
				}
				skillDarts[i].originAttackDirection = new Vector2(Mathf.Sin(を), Mathf.Cos(を));
			}
			
			// Reparented so that deactivating this object on death does not also deactivate the
			// effect.
			efxNinjutsuDeath.transform.parent = GameController.instance.transform;

			target = GameController.instance.player.transform;
			// The event is static and raised for every hit, so TakeDamage filters by object and
			// OnDestroy unsubscribes.
			DamageMessage.onDamage += TakeDamage;
		}

		private void OnEnable()
		{
			ResetValue();
		}

		private void OnDestroy()
		{
			DamageMessage.onDamage -= TakeDamage;
		}

		private void Update()
		{
			// Counts down the window set by BaseAttack and hides the collider when it ends.
			if(_currentBaseAttackTime > 0) {
				_currentBaseAttackTime -= Time.deltaTime;
				if(_currentBaseAttackTime <= 0)
					baseAttackCollider.SetActive (false);
			}
			isJump = InputController.isTouchBegan;
			OnUpdateNinjutsuState();
			OnUpdateState();
		}

		public override void ResetValue ()
		{
			base.ResetValue ();
			m_Transform.position = target.position;
			currentHealth = originHealth;
			// Called directly rather than through the setter, so the fast speed is applied even
			// when the state is already FastMove.
			OnEnterNinjutsuState(NinjutsuState.FastMove);
		}

		public void UseSkill1()
		{
			if(currentHealth <= 0)
				return;
			skillShuriken.transform.position = spawnSkillPoint.position;
			skillShuriken.gameObject.SetActive(true);
		}

		public void UseSkill2()
		{
			if(currentHealth <= 0)
				return;
			for(int i = 0; i < skillDarts.Length; ++i)
			{
				skillDarts[i].m_Transform.position = spawnSkillPoint.position;
				skillDarts[i].gameObject.SetActive(true);
			}
		}
		
		public void BaseAttack()
		{
			if(currentHealth <= 0)
				return;
			baseAttackCollider.SetActive(true);
			_currentBaseAttackTime = _baseAttackTime;
		}

		private void TakeDamage(GameObject hitObject, int dmg)
		{
			if(gameObject != hitObject)
				return;

			currentHealth -= dmg;
			if(currentHealth <= 0) {
				OnNinjutsuDeath();
			}
		}

		private void OnNinjutsuDeath()
		{
			// Clamps overkill damage to zero before playing the effect where this object stood.
			currentHealth = 0;
			efxNinjutsuDeath.transform.position = m_Transform.position;
			efxNinjutsuDeath.Play();
			gameObject.SetActive(false);
		}

		private void Hide()
		{
			currentHealth = 0;
			gameObject.SetActive(false);
		}
	}
}
