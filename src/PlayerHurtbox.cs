/*
 * Handles hits on the player or a tower. After the base push-back and dead-state handling, it
 * records the part and bone name and plays effects chosen by character type. Damage is the
 * attacker's AttackValue scaled by the damage box rate. Head hits are further scaled by a global
 * constant, helmet hits wear the helmet down and deal nothing, and other parts may be partly
 * absorbed by a BuffReduceDamage on the character until its cap is reached. The result goes to
 * character.Damage.
 */
using UnityEngine;
using Spine.Unity;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class PlayerHurtbox : CharacterHurtBox {

	public override void Damage(DamageInfo info)
    {
		base.Damage (info);
		info.CharacterPart = part;
		info.BoneName = gameObject.name;
		if (info.skillAttackData.skillAttackType == SkillAttackType.MonsterMagician) {
			ParticleManager.Instance.PlayEffect(ParticleType.BZ,transform.position,transform , 5);
		}
		if (part != CharacterPart.Shield && part != CharacterPart.Helmet) {
			BuffReduceDamage hurtboxReduceDamage = transform.GetComponent<BuffReduceDamage>();
			if(hurtboxReduceDamage != null)
			{
				// A BuffReduceDamage on this hurtbox object itself cancels the whole hit for body
				// parts, before any damage is passed on.
				return;
			}
			Vector3 hurtBoxPosition = info.DamageBox.transform.position;
			if(character.CharacterType == CharacterType.Player){
				ParticleManager.Instance.PlayEffect(ParticleType.Blood,hurtBoxPosition,character.transform , 1);
				AudioManager.Instance.PlayTone( ToneType.Blood1);
			}
			if(character.CharacterType == CharacterType.Tower)
			{
				ParticleManager.Instance.PlayEffect(ParticleType.Spark,hurtBoxPosition,character.transform , 1);
				AudioManager.Instance.PlayTone( ToneType.HitHelmet);
			}


		}
		float damageAmount = 0f;
		// Damage comes from the attacking character's AttackValue rather than a projectile's
		// random range.
		float attackValue = info.DamageBox.Character.AttackValue * info.DamageBox.DamageBoxData.damageRate ;

		BuffReduceDamage buffReduceDamage = character.GetComponent<BuffReduceDamage>();
		switch (part) {
		case CharacterPart.Head:
			 // E.g. attack 40 with rate 1 and a scale of 2 gives 80.
			 damageAmount = attackValue * GameData.Instance.gloabalConstantData.headDamageScale;
			break;
		case CharacterPart.Helmet:
			Debug.Log("hit helmet");
			// With a helmet, each hit counts HelmetDefenceTime down and returns without damage. At
			// zero the head skin resets, the head collider is enabled on the Head layer, and the
			// helmet falls as a dynamic body while staying parented to the character. Without a
			// helmet the case breaks with damageAmount 0.
			if(character.IsHaveHelmet)
			{
				AudioManager.Instance.PlayTone( ToneType.HitHelmet);
				ParticleManager.Instance.PlayEffect(ParticleType.Spark,info.DamageBox.transform.position , character.transform , 1);
				character.HelmetDefenceTime--;
				Debug.Log("drop helmet" + character.HelmetDefenceTime);
				if(character.HelmetDefenceTime <= 0)
				{
					SkeletonAnimation skeleton = character.characterPartController.headRootBone.Find ("head_skeleton").GetComponent<SkeletonAnimation> ();
					skeleton.Skeleton.SetSkin("0");
					skeleton.Skeleton.SetSlotsToSetupPose();
					skeleton.AnimationState.Apply (skeleton.Skeleton);

					GameObject toubuGame = character.transform.Find ("collider/tou").gameObject;
					toubuGame.SetActive(true);
					toubuGame.gameObject.layer = LayerMask.NameToLayer("Head");
					Debug.Log("drop helmet");
					character.IsHaveHelmet = false;
					gameObject.layer = LayerMask.NameToLayer("Helmet");
					this.transform.SetParent( character.transform , true);
					transform.Find("sprite").gameObject.SetActive(true);
					Rigidbody2D rigidbody2d = GetComponent<Rigidbody2D> ();
					rigidbody2d.bodyType = RigidbodyType2D.Dynamic;
					rigidbody2d.AddForce(info.damageCauserVelocity*150f);
				}
				
				
				return;
			}
			
			break;
		default:
			damageAmount = attackValue;
			if(buffReduceDamage != null)
			{
				// reduceDamage is a percentage: 30 absorbs 30% of attackValue.
				float reduction = attackValue * (buffReduceDamage.reduceDamage / 100f);
				damageAmount = damageAmount - reduction;
				// Once the running total would reach maxReduceDamage, only the part up to the cap
				// is absorbed, then the buff is destroyed and defence is turned off.
				if(buffReduceDamage.currReduceDamage + reduction >= buffReduceDamage.maxReduceDamage)
				{
					// E.g. attack 100, reduce 30, curr 50, max 70: reduction is 30 and 80 >= 70, so
					// damage is 70 + 50 + 30 - 70 = 80, and only 20 is absorbed.
					damageAmount = damageAmount + buffReduceDamage.currReduceDamage + reduction -buffReduceDamage.maxReduceDamage;
					buffReduceDamage.DirectDestroy();
					character.OperateDefence(false);
				}
				else
				{
					// Below the cap the absorbed amount accumulates across hits.
					buffReduceDamage.currReduceDamage += reduction;
				}

			}
			break;
		}
		character.Damage (info , damageAmount);
    }
}
