using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    [System.Serializable]
    public class AttackData : ZendaRaObject
    {
        public string id; //id
        public AttackType attackType; //the way to attack
		/// <summary>
		/// Damage makes helmet and shield hits use up charges instead of dealing health damage.
		/// </summary>
		public AttackCategory attackCategory; //category of attack
        public string name; //name
        public string icon; //icon
		public PropType propType; //the type of prop

        public string segments; //animation segments
        public AnimationState animation;// animation to play
        public bool startActive;//whether to start can active
        public float coolDownTime;//coolDown time to reactive
        public bool isActive;// whether can active

        public int continuityShootTime;//num of shoot once
        public int multiAttackNum;// num of attack line for once shoot
        public float diffuseAngle;//diffuse angle

        public int coinCost;//coin to use as attack
		public string moneyCost;//how much to buy
		public int videoCost;//how many video to watch
		/// <summary>
		/// MonsterMagician plays the BZ effect when it hits the player.
		/// </summary>
		public SkillAttackType skillAttackType;//type of skill attack
		public int numPerBuy;
    }
}
