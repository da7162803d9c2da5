/*
 * Checks the domino's movement, attacks, skills, damage and death, and the healing aura, by
 * stepping objects built with Program's helpers. xUnit makes a new instance per test, so each test
 * gets a fresh domino. The static constructor runs NewGame once first, and static values like
 * Input.touchBegan stay shared.
 */
namespace GameScripts
{
	using System;
	using UnityEngine;
	using Xunit;
	using static Program;

	public class Tests
	{
		private DominoSkill3 _domino = NewDomino(3);

		static Tests() => NewGame();

		[Fact]
		public void SprintIntoLine()
		{
			for(int frame = 0; frame < 4; ++frame)
				Step(_domino);
			Assert.Equal(20f, _domino.runVelocity);
			Step(_domino);
			Assert.Equal(5f, _domino.runVelocity);
		}

		[Fact]
		public void JumpOnTouch()
		{
			Input.touchBegan = true;
			Step(_domino);
			Input.touchBegan = false;
			Assert.True(_domino.transform.position.y > 0f);
			for(int frame = 0; frame < 20; ++frame)
				Step(_domino);
			Assert.Equal(0f, _domino.transform.position.y);
		}

		[Fact]
		public void BaseAttack()
		{
			_domino.BaseAttack();
			Step(_domino);
			Assert.Equal((2, true), (_domino.baseAttackCollider.GetComponent<DamageMessage>().damage, _domino.baseAttackCollider.activeSelf));
			Step(_domino);
			Assert.False(_domino.baseAttackCollider.activeSelf);
		}

		[Fact]
		public void Shuriken()
		{
			_domino.spawnSkillPoint.position = new Vector3(2f, 1f, 0f);
			_domino.UseSkill1();
			Step(_domino.skillShuriken);
			// The expected x is 2 plus 15 × 0.05 = 2.75, so the shuriken must start at
			// spawnSkillPoint.
			Assert.Equal(new Vector3(2.75f, 1f, 0f), _domino.skillShuriken.transform.position);
		}

		[Theory]
		[InlineData(90d, 50d, 130d)]
		[InlineData(105d, 75d, 135d, 45d)]
		public void Darts(params double[] degrees)
		{
			DominoSkill3 domino = NewDomino(degrees.Length);
			domino.UseSkill2();
			for(int i = 0; i < degrees.Length; ++i)
			{
				DominoSkill2 dart = domino.skillDarts[i];
				Step(dart, 1f);
				// Atan2 with x first measures the heading from +y toward +x, so 90 means straight
				// along +x; three darts are expected at 90 and 90±40, four at 90±15 and 90±45.
				Assert.Equal(degrees[i], Math.Atan2(dart.m_Transform.position.x, dart.m_Transform.position.y) * 180 / Math.PI, 3);
				Assert.Equal(3, dart.sendDamage.damage);
			}
		}

		[Fact]
		public void HitsAndDeath()
		{
			DamageMessage enemy = Add<DamageMessage>();
			enemy.damage = 2;
			// The first hit goes to another domino, so _domino reaching 1 (3 minus 2) means damage
			// sent to other objects must not reach it.
			Contact(enemy, NewDomino(3));
			Step(_domino);
			Contact(enemy, _domino);
			Assert.Equal(1, _domino.currentHealth);
			Contact(enemy, _domino);
			// The expected x of 1 matches one 0.05-second step at the sprint speed 20 checked in
			// SprintIntoLine.
			Assert.Equal((true, 1f), (_domino.efxNinjutsuDeath.isPlaying, _domino.efxNinjutsuDeath.transform.position.x));
			_domino.BaseAttack();
			_domino.UseSkill1();
			_domino.UseSkill2();
			Assert.False(_domino.gameObject.activeSelf || _domino.baseAttackCollider.activeSelf || _domino.skillShuriken.gameObject.activeSelf || _domino.skillDarts[0].gameObject.activeSelf);
			_domino.gameObject.SetActive(true);
			Assert.Equal((3, 0f), (_domino.currentHealth, _domino.transform.position.x));
			_domino.isDeath = true;
			Assert.False(_domino.gameObject.activeSelf);
		}

		[Fact]
		public void HealingAura()
		{
			EdgerSkill2 aura = NewAura();
			aura.playerHealth.currentHealth = 3;
			// Elapsed times after these steps are 0, 2.5, 3, 5.5 and 6 seconds; one point is
			// expected by 2.5 s, the aura still on at 5.5 s, and health 5 with the aura off at 6
			// s.
			Step(aura, 0f);
			Step(aura, 2.5f);
			Assert.Equal(4, aura.playerHealth.currentHealth);
			Step(aura, 0.5f);
			Step(aura, 2.5f);
			Assert.True(aura.gameObject.activeSelf);
			Step(aura, 0.5f);
			Assert.Equal((5, false), (aura.playerHealth.currentHealth, aura.gameObject.activeSelf));
			Contact(aura = NewAura(), _domino);
			Assert.False(aura.gameObject.activeSelf);
		}
	}
}
