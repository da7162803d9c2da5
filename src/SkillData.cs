/*
 * Groups skill damage values; both entries exist from construction, so initializers can set their
 * damage directly.
 */
namespace GameScripts
{
	public class SkillData
	{
		public class Skill
		{
			public int damage;
		}

		public Skill baseAttack = new Skill();
		public Skill skill2 = new Skill();
	}
}
