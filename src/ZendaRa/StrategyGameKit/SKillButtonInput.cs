/*
 * Skill input whose Skill property returns the current skill attack type from
 * GameData.Instance.dataUnion on every read.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
	/// <summary>
	/// Skill button input.
	/// </summary>
	public class SKillButtonInput : BaseInput
	{
		[HideInInspector]
		public SkillAttackType skill;
		
		public SKillButtonInput()
		{
		}
        public SkillAttackType Skill
        {
            get
            {
				return GameData.Instance.dataUnion.currSkillAttackType;
            }
        }
	}
}
