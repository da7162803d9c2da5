/*
 * Runs a scripted demo by sending Unity's messages by hand. Objects are built and their fields
 * wired first. Spawn then delivers Awake and OnEnable, Step sets Time.deltaTime and delivers
 * Update, and Contact delivers OnTriggerEnter2D. NewGame must run before NewAura, because NewAura
 * reads GameController.instance, which GameController's Awake sets.
 */
namespace GameScripts
{
	using static System.Console;
	using UnityEngine;

	public static class Program
	{
		public static T Add<T>(GameObject gameObject = null) where T : Component, new() => (gameObject ?? new GameObject()).AddComponent<T>();

		public static T Spawn<T>(T component) where T : Component
		{
			// Awake goes before OnEnable, so every field must be set before this call, as
			// NewDomino does before its final Spawn.
			component.gameObject.SendMessage("Awake", null);
			component.gameObject.SendMessage("OnEnable", null);
			return component;
		}

		public static void Step(Component component, float deltaTime = 0.05f)
		{
			Time.deltaTime = deltaTime;
			component.gameObject.SendMessage("Update", null);
		}

		/// <summary>
		/// The message goes to component's object with other's Collider2D; in Main the enemy's
		/// DamageMessage then reports the domino's GameObject with damage 1.
		/// </summary>
		public static void Contact(Component component, Component other) => component.gameObject.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());

		public static GameController NewGame()
		{
			GameController game = Add<GameController>();
			game.player = Add<PlayerHealth>().gameObject;
			return Spawn(game);
		}

		public static DominoSkill3 NewDomino(int darts)
		{
			DominoSkill3 domino = Add<DominoSkill3>();
			Add<Collider2D>(domino.gameObject);
			// The tests expect these values to reach the base-attack collider (2) and each dart
			// (3).
			domino.skillData = new SkillData { baseAttack = { damage = 2 }, skill2 = { damage = 3 } };
			domino.dominoIndex = 2;
			domino.originHealth = 3;
			domino.spawnSkillPoint = new GameObject().transform;
			domino.baseAttackCollider = Add<DamageMessage>().gameObject;
			domino.baseAttackCollider.SetActive(false);
			domino.skillShuriken = Add<DominoSkill1>();
			domino.skillShuriken.gameObject.SetActive(false);
			// The dart prefab carries a DamageMessage on its own object, which
			// DominoSkill2.sendDamage looks up.
			domino.prefabSkillDarts = Add<DominoSkill2>(Add<DamageMessage>().gameObject);
			domino.efxNinjutsuDeath = Add<ParticleSystem>();
			domino.skillDarts = new DominoSkill2[darts];
			return Spawn(domino);
		}

		public static EdgerSkill2 NewAura()
		{
			EdgerSkill2 aura = Add<EdgerSkill2>();
			aura.playerHealth = GameController.instance.player.GetComponent<PlayerHealth>();
			return Spawn(aura);
		}

		public static void Main()
		{
			NewGame();
			DominoSkill3 domino = NewDomino(4);
			for(int frame = 1; frame <= 20; ++frame)
			{
				// GetMouseButtonDown reports a press only on frame 6.
				Input.touchBegan = frame == 6;
				Step(domino);
				WriteLine($"ninja at {domino.transform.position}, speed {domino.runVelocity}, {domino.currentNinjutsuState}");
			}
			domino.BaseAttack();
			// Step runs after each print, so the first line shows the state right after BaseAttack
			// and the second after one 0.1-second step.
			for(int frame = 0; frame < 2; ++frame, Step(domino, 0.1f))
				WriteLine($"base attack on: {domino.baseAttackCollider.activeSelf}, damage {domino.baseAttackCollider.GetComponent<DamageMessage>().damage}");
			domino.UseSkill1();
			domino.UseSkill2();
			Step(domino.skillShuriken);
			WriteLine($"shuriken at {domino.skillShuriken.transform.position}");
			foreach(DominoSkill2 dart in domino.skillDarts)
			{
				Step(dart);
				WriteLine($"dart at {dart.m_Transform.position}, damage {dart.sendDamage.damage}");
			}
			DamageMessage enemy = Add<DamageMessage>();
			enemy.damage = 1;
			// Each contact deals 1 and repeats until the domino's object goes inactive.
			while(domino.gameObject.activeSelf)
			{
				Contact(enemy, domino);
				WriteLine($"hit, health {domino.currentHealth}, death effect {domino.efxNinjutsuDeath.isPlaying} at {domino.efxNinjutsuDeath.transform.position}");
			}
			domino.gameObject.SetActive(true);
			WriteLine($"respawn at {domino.transform.position}, health {domino.currentHealth}");
			EdgerSkill2 aura = NewAura();
			// With maxHealth 5, one-second steps repeat until the aura turns its own object off.
			aura.playerHealth.currentHealth = 1;
			while(aura.gameObject.activeSelf)
			{
				Step(aura, 1f);
				WriteLine($"aura heals to {aura.playerHealth.currentHealth}, on: {aura.gameObject.activeSelf}");
			}
		}
	}
}
