/*
 * Handles hits on an opponent's body part. It first runs the shared base handling, then plays
 * blood effects for body parts and counts the hit. A dead opponent only has the matching skeleton
 * bone shoved; otherwise a damage amount is chosen by part and passed to character.Damage. Helmet
 * and shield parts absorb Damage-category attacks by counting down a defence counter, and at zero
 * they detach as free physics bodies; detached helmets are recorded in otherItemList. Update later
 * destroys those helmets once the dead opponent's hurtbox has fallen to y -1 or lower, then starts
 * the disappear sequence.
 */
using UnityEngine;
using Helper;
using Spine.Unity;
using System.Collections.Generic;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class OpponentHurtbox : CharacterHurtBox {

	/// <summary>
	/// Detached helmet objects from this hurtbox; filled only when a helmet breaks and emptied by
	/// destruction in Update.
	/// </summary>
	private List<GameObject> otherItemList = new List<GameObject>();

	public override void Damage(DamageInfo info)
    {
		// Runs first, so the push-back and the Dead state for an already drained character are
		// applied before the checks below.
		base.Damage (info);
		if (part != CharacterPart.Shield && part != CharacterPart.Helmet) {
			Vector3 hurtBoxPosition = info.DamageBox.transform.position;
			ParticleManager.Instance.PlayEffect(ParticleType.Blood,hurtBoxPosition,character.transform , 1);
			AudioManager.Instance.PlayTone( ToneType.Blood1);
		}
		// The part and this object's name are written into info so character.Damage and the
		// dead-body branch below can use them.
		info.CharacterPart = part;
		info.BoneName = gameObject.name;
		GameData.Instance.profileData.HitTargetNum ++;
		// A dead opponent takes no more damage: the bone named like this hurtbox under
		// body_skeleton is pushed at 250 times the causer velocity instead.
		if (character.Blood <= 0f) {
			Transform skeletonTran = character.transform.Find ("body_skeleton/" + info.BoneName);
			if (skeletonTran != null) {
				skeletonTran.GetComponent<Rigidbody2D> ().AddForce (info.damageCauserVelocity * 250f);
			}
			return;
		}
		float damageAmount = 0f;
		// The random value is truncated before scaling; e.g. limits 10 and 20 giving 14.7, with
		// damageRate 1.5, yield 14 × 1.5 = 21.
		float attackValue = (int)Random.Range (info.ProjectileData.attackValue , info.ProjectileData.attackValue2) * info.DamageBox.DamageBoxData.damageRate ;
		switch (part) {
		case CharacterPart.Head:
			GameData.Instance.profileData.HeadShotNum ++;
			// Head hits ignore attackValue and pass a fixed 999999.
			damageAmount = 999999f;
			break;
		case CharacterPart.Helmet:
			if(character.IsHaveHelmet)
			{
				// Only Damage-category attacks are stopped by the helmet; other categories take
				// the full attackValue, and with no helmet left damageAmount stays 0.
				if (info.skillAttackData.attackCategory == AttackCategory.Damage) {
					
					AudioManager.Instance.PlayTone( ToneType.HitHelmet);
					character.HelmetDefenceTime--;
					ParticleManager.Instance.PlayEffect(ParticleType.Spark,info.DamageBox.transform.position , character.transform , 1);
					// At zero the head skeleton is set to skin "0", the head collider is enabled,
					// and this hurtbox is unparented, put on the Helmet layer, made dynamic and
					// thrown along the causer velocity.
					if (character.HelmetDefenceTime <= 0) {
						SkeletonAnimation skeleton = character.transform.Find ("body_skeleton").GetComponent<SkeletonAnimation> ();
						skeleton.Skeleton.SetSkin ("0");
						skeleton.Skeleton.SetSlotsToSetupPose();
						skeleton.AnimationState.Apply (skeleton.Skeleton);

						GameObject toubuGame = character.transform.Find ("collider/tou").gameObject;
						toubuGame.SetActive(true);
						character.IsHaveHelmet = false;
						gameObject.layer = LayerMask.NameToLayer("Helmet");
						this.transform.SetParent(null , true);
						FightSceneManager.instance.otherList.Add(transform.gameObject);
						otherItemList.Add(transform.gameObject);
						transform.Find("sprite").gameObject.SetActive(true);
						Rigidbody2D rigidbody2d = GetComponent<Rigidbody2D> ();
						rigidbody2d.bodyType = RigidbodyType2D.Dynamic;
						rigidbody2d.AddForce(info.damageCauserVelocity*10f);
					}
				
				
					// The blocked hit returns before character.Damage, so the character loses
					// nothing.
					return;
				} else {
					damageAmount = attackValue;
				}
			}

			break;
		case CharacterPart.Shield:
			// Same pattern as the helmet, using MonsterDefenceTime; when it reaches zero the
			// shield drops off and the body collider, if found, is enabled. With the counter
			// already at 0, damageAmount stays 0.
			if(character.MonsterDefenceTime > 0){
				if(info.skillAttackData.attackCategory == AttackCategory.Damage){
					character.MonsterDefenceTime --;
					if(character.MonsterDefenceTime <= 0)
					{
						
						this.transform.SetParent(null , true);
						FightSceneManager.instance.otherList.Add(transform.gameObject);
						Rigidbody2D rigidbody2d = GetComponent<Rigidbody2D> ();
						rigidbody2d.bodyType = RigidbodyType2D.Dynamic;
						rigidbody2d.AddForce(info.damageCauserVelocity*10f);
						
						Transform bodyTran = character.transform.Find ("collider/shenzi");
						if(bodyTran != null){
							bodyTran.gameObject.SetActive(true);
						}
					}
					return;

				}else{
					damageAmount = attackValue;
				}
			}
			
			break;
		default:
			// Each body hit counts MonsterDefenceTime down while it is positive; damageAmount ends
			// as attackValue in either branch because of the assignment after the if.
			if (character.MonsterDefenceTime <= 0) {
				damageAmount = attackValue;
			} else {
				character.MonsterDefenceTime --;
			}
			damageAmount = attackValue;
			break;
		}
		
		// An Ice buff on the character replaces the part-based amount with a flat 50000, even when
		// that amount was 0.
		Buff buff = character.GetComponent<Buff>();
		if (buff != null) {
			Debug.Log(buff.buffData.buffEffectType);
			switch (buff.buffData.buffEffectType) 
			{
				case BuffEffectType.Ice:
					damageAmount = 50000;
					break;
			default:
				break;
			}
		}

		character.Damage (info , damageAmount);
    }
	void Update()
	{
		// Runs each frame; once the opponent is dead and this hurtbox is at y -1 or lower,
		// detached helmets are destroyed and StartDispear is called, again on every frame both
		// conditions hold.
		if (character.Blood <= 0f) {
			if (this.transform.position.y <= -1f) {
				for(int i = 0 ; i < otherItemList.Count ; i ++)
				{
					if(otherItemList[i] != null){
						Destroy(otherItemList[i]);
					}
				}
				character.StartDispear();
			}
		}
	}
	public void OnDestroy()
	{
	}
}
