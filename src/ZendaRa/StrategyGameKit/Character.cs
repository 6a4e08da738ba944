/*
 * Runs one pooled game character, whether a player, tower or opponent, during Unity's per-frame
 * Update. An attached AI picks a CharacterState. DoUpdate then has TransitionMovementControl give
 * control to the matching child Movement component, runs that component's DoMove, and copies its
 * animation state, which raises ChangeAnimationState when the state changes. Initialize must run
 * first: it reads weapon, health and helmet data from GameData according to the character type,
 * sets up the blood panel, and calls InitMovement to collect the Movement components and build the
 * foot and side raycasters. Velocity.y is clamped from below by terminalVelocity, and the foot and
 * side raycasts move the transform back out of geometry. Damage lowers Blood and calls Kill once
 * Blood reaches zero or less; Kill notifies the AI, the event subscribers and the global event
 * manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DG.Tweening;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// 敌我角色控制
    /// </summary>
	public class Character : PoolObject ,IMob , IStrategy
    {
        #region 变量
        /// <summary>
        /// InitMovement copies this into currentFacingDirection. The inspector range also allows 0,
        /// which LastFacedDirection treats as facing 1.
        /// </summary>
        [RangeAttribute(-1,1)]
        public int startFacingDirection = 1;                                              // 初始化方向

        #region 角色
        protected BaseInput input;                                                        // 角色操作
        #endregion
        #region 物理模拟
        /// <summary>
        /// This is the lower bound for Velocity.y. AddVelocity and SetVelocityY raise any smaller
        /// value to it, so with -15 a downward speed never goes past 15.
        /// </summary>
        [HideInInspector]
        public float terminalVelocity = -15.0f;                                           // 重力速度
        /// <summary>
        /// ApplyGravity adds this to Velocity.y after scaling it by TimeManager.FrameTime. The
        /// Gravity property returns it as well.
        /// </summary>
        [HideInInspector]
        public float customGravity = -15.0f;                                              // 自定义重力速度
        #endregion
        [HeaderAttribute("Interactions")]
        public bool continueMovementOnFall;                                               // 角色下落是否扔在运动
        /// <summary>
        /// This must be set before InitMovement runs. Only then are the child Collider2D transforms
        /// collected, so that SwitchDirection can mirror them on x.
        /// </summary>
        public bool switchCollidersOnDirectionChange;                                     // 角色方向改变时候控制碰撞器isTone

        #region 速度
        private float speed;                                                              // 速度
        private float provideCoin;                                                        // NPC 死亡擦点钱数
        #endregion
        #region 击退
        /// <summary>
        /// PushCharacter sets this. DoPush lowers it by the absolute distance moved each step.
        /// ApplySideCollisions sets it to zero whenever a left or right ray hits.
        /// </summary>
        private float pushDistance;                                                       // 击退距离
        /// <summary>
        /// This is a signed speed: its sign comes from the direction passed to PushCharacter.
        /// </summary>
        private float pushSpeed;                                                          // 击退速度
        #endregion
        /// <summary>
        /// Exposed through CurrentWeaponCount. This class only reads it.
        /// </summary>
        private int currentWeaponCount;                                                   // 当前武器子弹数量
        private int maxWeaponCount;                                                       // 当前武器最大子弹数量
        private int maxMoveDistance;                                                      // 当前武器最大移动距离
        private int currentMoveDistance;                                                  // 当前武器当前移动距离
        #region 碰撞物体
        [SpaceAttribute(10.0f)]
        [HeaderAttribute("Collisions")]
        public LayerMask geometryLayerMask;                                               // 场景碰撞物体trans
        /// <summary>
        /// This must be true before InitMovement runs, or no foot raycaster is built.
        /// DoFeetCollisions does nothing while it is false, so neither ground checks nor gravity
        /// are applied there.
        /// </summary>
        [HideInInspector]
        public bool characterCanFall;                                                     // 角色是否下落
        [HideInInspector]
        public float feetHeight;                                                          // 脚部高度
        /// <summary>
        /// This is used twice. It is the foot raycaster's look-ahead, and it is the threshold
        /// ApplyFeetCollisions compares against: a hit distance at or below it counts as grounded.
        /// </summary>
        [HideInInspector]
        public float groundedLookAhead;                                                   // 脚部能否下落
        [HideInInspector]
        public float feetWidth;                                                           // 脚部的宽度
        /// <summary>
        /// The left and right raycasters test these layers.
        /// </summary>
        public LayerMask sideLayerMask;                                                   // 角色碰撞物体trans
        /// <summary>
        /// This must be set before InitMovement runs so that the left and right raycasters are
        /// created.
        /// </summary>
        [HideInInspector]
        public bool detectSideCollisions;                                                 // 角色是否碰撞侧面
        [HideInInspector]
        public float sideHeight;                                                          // 侧面的高度
        [HideInInspector]
        public float sideWidth;                                                           // 侧面的宽度

        #endregion
        public AnimationState defaultAnimationState;                                      // 默认动画状态
        /// <summary>
        /// Both side raycasters get this look-ahead, so a wall is seen 0.05 beyond the side extent.
        /// </summary>
        protected const float DefaultSideLookAhead = 0.050f;                              // 默认左右边缘碰撞距离
        public LayerMask currLayerMask;                                                   // 角色当前穿过碰撞液
        public CharacterMoveDirection moveDirection;                                      // 角色移动的方向
        public bool isDontAttack;                                                         // 角色不可以攻击
        [HideInInspector]
        public AI ai;                                                                     // Ai状态
        public bool isStartDispear;
        /// <summary>
        /// InitMovement caches this. Translate and the Transform property go through it.
        /// </summary>
        protected Transform myTransform;                                                  // 角色对轴的trans
        protected AnimationState animationState;                                          // 动画状态
        protected string overrideState;                                                   // 切换动画状态时候的装载变量
        /// <summary>
        /// InitMovement creates it once. The same object is passed to every ChangeAnimationState
        /// raise.
        /// </summary>
        protected AnimationEventArgs animationEventArgs;                                  // 动画切换事件的参数
        protected DamageInfoEventArgs damageEventArgs;                                    // 伤害事件的参数
        /// <summary>
        /// Normally +1 or -1. SwitchDirection negates it, and LastFacedDirection reports 1 while it
        /// is zero.
        /// </summary>
        protected int currentFacingDirection;                                             // 当前角色的方向
        /// <summary>
        /// This is only filled when switchCollidersOnDirectionChange is set. SwitchColliders flips
        /// each entry.
        /// </summary>
        protected Transform[] collidersForSwitching;                                      // 角色的碰撞切换时候的colider2D
        /// <summary>
        /// Only created when characterCanFall is true. ApplyFeetCollisions casts with it.
        /// </summary>
        protected NoAllocationSmartcast footCollider;                                     // 脚部的碰撞
        protected NoAllocationSmartcast rightSideCollider;                                // 右侧碰撞器
        protected NoAllocationSmartcast leftSideCollider;                                 // 左侧碰撞器
        protected bool grounded;                                                          // 角色是否站在地面
        protected Character currentTarget;                                                // 当前角色攻击的目标
        /// <summary>
        /// DoUpdate copies this from the active movement every time it runs.
        /// </summary>
        protected int animationPriority;                                                  // 动画状态的优先状态
        protected Movement deathMovement;                                                 // 角色死亡后动作类
        protected GroundMovement groundMovement;                                          // 角色在地面状态下操作状态类
        protected Movement airMovement;                                                    // 角色在天空中移动状态类
        protected DamageMovement damageMovement;                                          // 角色被攻击时候受到的伤害移动动作状态类
        /// <summary>
        /// It starts as groundMovement. FacingDirection and CurrentMovement read through it.
        /// </summary>
        protected Movement activeMovement;                                                // 角色当前真是状态类
        /// <summary>
        /// It is set when an attack takes control and cleared by FinishedAttack.
        /// </summary>
        protected Movement activeAttack;                                                  // 角色当前的攻击类（无论是远程还是近战）
        /// <summary>
        /// Holds every Movement under this object, in GetComponentsInChildren order. Both loops in
        /// TransitionMovementControl walk it in this order, so earlier components are tried first.
        /// </summary>
        protected Movement[] movements;                                                   // 角色的移动状态：DeathMovement，GroundMovement, AirMovement, DamageMovement, Attacks
        protected Attacks attacks;                                                        // 角色的攻击类
        private WeaponData weaponData;                                                    // 角色当前的武器
        protected NPCData npcData;                                                        // NPC数据类
        protected bool isHaveHelmet;                                                      // 是否带头盔
        private BloodPanel bloodPanel;                                                    // 血条面板
        private int helmetDefenceTime;                                                    // 头盔防御次数
        private int monsterDefenceTime;                                                   // 怪物防御次数

        protected bool Active = true;
        public virtual int ContinueShootCount { get; private set; }                       // 玩家连续爆头次数  （Npc不会记录连续爆头次数）
        #endregion

        public event EventHandler<AnimationEventArgs> ChangeAnimationState;               // 动画切换事件
        public event EventHandler<System.EventArgs> SwitchFaceDireciton;                  // 运动切换方向事件
        public event EventHandler<System.EventArgs> DamagedEvent;                         // 角色受攻击事件
        public event EventHandler<System.EventArgs> DeadEvent;                            // 敌友死亡事件
        public event EventHandler<System.EventArgs> FireEvent;                            // 角色开火事件
        public event EventHandler<System.EventArgs> MoveDistanceEvent;                    // 角色移动距离事件
        public event EventHandler<System.EventArgs> SkillAttackEvent;                     // 角色技能全屏攻击事件  主要用于弓箭手的角色技能
        public event EventHandler<System.EventArgs> TowerReleaseSkillEvent;                     // 塔释放技能事件

        #region 武器技能
        /// <summary>
        /// Raises SkillAttackEvent with null arguments. Nothing happens when there are no
        /// subscribers.
        /// </summary>
        public virtual void OnSkillAttackRelease()
        {
            if (SkillAttackEvent != null)
            {
                SkillAttackEvent(this, null);
            }
        }
        /// <summary>
        /// The log line and the event only happen when at least one handler is subscribed.
        /// </summary>
        public virtual void OnReleaseSkill()
        {
            if (TowerReleaseSkillEvent != null)
            {
                Debug.Log("skill");
                TowerReleaseSkillEvent(this,null);
            }
        }
        #endregion

        #region 动画/转换
        /// <summary>
        /// 动画状态切换事件执行的方法
        /// </summary>
        public virtual void OnChangeAnimationState()
        {
            // Raises the event with whatever the two-parameter overload last stored in
            // animationEventArgs, without updating those values.
            if (this.ChangeAnimationState != null)
            {
                this.ChangeAnimationState(this, this.animationEventArgs);
            }
        }
        /// <summary>
        /// 转换方向事件执行的方法
        /// </summary>
        public virtual void OnSwitchDirection()
        {
            if (SwitchFaceDireciton != null)
            {
                SwitchFaceDireciton(this, null);
            }
        }

        /// <summary>
        /// 动画状态切换事件执行的方法2
        /// </summary>
        protected virtual void OnChangeAnimationState(AnimationState state, AnimationState previousState)
        {
            // The shared arguments are only refreshed when someone is subscribed. The event
            // carries the new state together with the one being replaced.
            if (this.ChangeAnimationState != null)
            {
                this.animationEventArgs.UpdateAnimationEventArgs(state, previousState);
                this.ChangeAnimationState(this, this.animationEventArgs);
            }
        }
        #endregion

        #region 定义的属性
        /// <summary>
        /// 角色动画状态
        /// </summary>
        public virtual AnimationState AnimationState
        {
            get
            {
                return this.animationState;
            }
            set
            {
                // Assigning the current state again raises nothing. The event fires before the
                // field changes, so a handler that reads AnimationState during the event still
                // sees the previous state.
                if (value != this.animationState)
                {
                    this.OnChangeAnimationState(value, this.animationState);
                    this.animationState = value;
                }
            }
        }
        /// <summary>
        /// 角色对轴的变换
        /// </summary>
        public virtual Transform Transform
        {
            get
            {
                return this.myTransform;
            }
        }
        /// <summary>
        /// 实质的xyz方向
        /// </summary>
        public virtual int FacingDirection
        {
            get
            {
                // Taken from the active movement, not from currentFacingDirection, so it needs
                // InitMovement to have set activeMovement.
                return this.activeMovement.FacingDirection;
            }
        }
        /// <summary>
        /// 角色基本线性运动的数值
        /// </summary>
        public virtual Vector2 Velocity { get; set; }
        /// <summary>
        /// 角色上一次运动的线性运动的数值
        /// </summary>
        public virtual Vector2 PreviousVelocity { get; set; }
        /// <summary>
        /// 角色移动状态
        /// </summary>
        public virtual CharacterState State { get; set; }
        /// <summary>
        /// 角色上一次方向
        /// </summary>
        public virtual int LastFacedDirection
        {
            get
            {
                // A zero facing counts as 1, so callers always get a non-zero direction.
                return currentFacingDirection != 0 ? currentFacingDirection : 1;
            }
            set
            {
                currentFacingDirection = value;
            }
        }
        /// <summary>
        /// 左右碰撞器的位置方向
        /// </summary>
        public virtual Vector3 RightSidesPosition
        {
            get
            {
                // The point is mirrored by the last facing. For example, sideWidth 0.5, sideHeight
                // 1 and facing -1 give position + (-0.5, 1, 0).
                return base.transform.position + new Vector3(this.LastFacedDirection * this.sideWidth, this.sideHeight, 0f);
            }
        }
        /// <summary>
        /// 角色是否在地面
        /// </summary>
        public virtual bool Grounded
        {
            get
            {
                return grounded;
            }
        }
        /// <summary>
        /// 角色边缘物体的碰撞属性
        /// </summary>
        public virtual int GroundLayer { get; protected set; }
        /// <summary>
        /// 角色的重力状态
        /// </summary>
        public virtual float Gravity
        {
            get
            {
                return customGravity;
            }
        }
        /// <summary>
        /// 角色基本移动状态类
        /// </summary>
        public virtual Movement CurrentMovement
        {
            get
            {
                return activeMovement;
            }
        }
        /// <summary>
        /// 角色的摩擦力
        /// </summary>
        public virtual float Friction { get; set; }
        /// <summary>
        /// 角色当前攻击的目标位置
        /// </summary>
        public virtual Transform CurrentTargetTransform
        {
            get
            {
                // Returns null when no target is set, instead of reading the transform of a
                // missing character.
                if (currentTarget == null)
                {
                    return null;
                }
                return currentTarget.transform;
            }
        }
        /// <summary>
        /// 角色当前的攻击目标
        /// </summary>
        public virtual Character CurrentTarget
        {
            get
            {
                return currentTarget;
            }
        }
        public virtual string CharacterId { get; set; }
        public virtual CharacterType CharacterType { get; set; }
        /// <summary>
        /// 操作输入
        /// </summary>
        public BaseInput Input
        {
            get
            {
                return input;
            }
        }
        /// <summary>
        /// 伤害移动状态类
        /// </summary>
        public DamageMovement DamageMovement
        {
            get
            {
                return damageMovement;
            }
        }
        /// <summary>
        /// 角色当前的攻击状态类
        /// </summary>
        public Movement ActiveAttack
        {
            get
            {
                return activeAttack;
            }
        }
        /// <summary>
        /// 角色的攻击类
        /// </summary>
        public Attacks Attacks
        {
            get
            {
                return attacks;
            }
            set
            {
                attacks = value;
            }
        }
        /// <summary>
        /// 角色的武器数据类
        /// </summary>
        public WeaponData WeaponData
        {
            get
            {
                return weaponData;
            }
            set
            {
                weaponData = value;
            }
        }
        /// <summary>
        /// npc数据类
        /// </summary>
        public NPCData NpcData
        {
            get
            {
                return npcData;
            }
        }
        /// <summary>
        /// 角色速度
        /// </summary>
        public float Speed
        {
            get
            {
                return speed;
            }
            set
            {
                speed = value;
            }
        }
        /// <summary>
        /// 角色死亡后敌人的钱数
        /// </summary>
        public float ProvideCoin
        {
            get
            {
                return provideCoin;
            }
            set
            {
                provideCoin = value;
            }
        }
        /// <summary>
        /// 角色防御值
        /// </summary>
        public virtual float DefenceValue { get; set; }
        /// <summary>
        /// 角色攻击值
        /// </summary>
        public virtual float AttackValue { get; set; }
        /// <summary>
        /// 角色动画
        /// </summary>
        public virtual AnimationBridge AnimationBridge { get; set; }
        /// <summary>
        /// 角色排序层
        /// </summary>
        public virtual int SortingOrder { get; set; }
        /// <summary>
        /// 角色部队控制类
        /// </summary>
        public virtual CharacterPartController characterPartController { get; set; }      

        /// <summary>
        /// 角色当前武器子弹数量
        /// </summary>
        public int CurrentWeaponCount
        {
            get
            {
                return currentWeaponCount;
            }
        }
        /// <summary>
        /// 角色当前武器最大子弹数量
        /// </summary>
        public int MaxWeaponCount
        {
            get
            {
                return maxWeaponCount;
            }
        }
        /// <summary>
        /// 角色当前武器最大移动距离
        /// </summary>
        public int MaxMoveDistance
        {
            get
            {
                return maxMoveDistance;
            }
        }
        /// <summary>
        /// 角色当前武器当前移动距离
        /// </summary>
        public int CurrentMoveDistance
        {
            get
            {
                return currentMoveDistance;
            }
        }
        /// <summary>
        /// 最大血量
        /// </summary>
        public virtual float MaxBlood { get; set; }
        /// <summary>
        /// 当前血量
        /// </summary>
        public virtual float Blood { get; set; }
        /// <summary>
        /// 是否带头盔
        /// </summary>
        public virtual bool IsHaveHelmet
        {
            get
            {
                return isHaveHelmet;
            }
            set
            {
                isHaveHelmet = value;
            }
        }
        /// <summary>
        /// 头盔防御次数
        /// </summary>
        public int HelmetDefenceTime
        {
            get
            {
                return helmetDefenceTime;
            }
            set
            {
                helmetDefenceTime = value;
            }
        }
        /// <summary>
        /// 怪物防御次数
        /// </summary>
        public int MonsterDefenceTime
        {
            get
            {
                return monsterDefenceTime;
            }
            set
            {
                monsterDefenceTime = value;
            }
        }
        #endregion

        #region 角色个事件
        private void OnEnable()
        {
        }
        private void OnDisable()
        {
        }

        private void Update()
        {
            // While TimeManager reports a pause, neither the AI nor any movement runs, so position
            // and animation stay frozen.
            if (TimeManager.Instance.IsPaused)
            {
                return;
            }
            // Only characters with an AI component change State here. In Initialize, only
            // opponents get one.
            if (ai != null)
            {
                // When the timer fires, the AI decides at once and Sense is skipped for this
                // frame. Otherwise it decides only when Sense returns true.
                if (ai.UpdateTimer())
                {
                    State = ai.Decide();
                }
                else if (ai.Sense())
                {
                    State = ai.Decide();
                }
            }
            // Runs every unpaused frame, whether or not the AI changed State.
            DoUpdate();
        }

        /// <summary>
        /// 改变或者重设血条
        /// </summary>
        public void ChangeBlood()
        {
            // Redraws the panel from the current Blood and MaxBlood and sets the shield display
            // back to zero.
            if (bloodPanel != null)
            {
                bloodPanel.ChangeBlood(Blood, MaxBlood);
                bloodPanel.ChangeShield(0, 0);
            }
        }
        #endregion

        #region 角色初始化

        /// <summary>
        /// 角色初始化
        /// </summary>
        /// <param name="characterType"></param>
        /// <param name="characterId"></param>
        public virtual void Initialize(CharacterType characterType, string characterId)
        {
            // Every character type takes its weapon from the profile's current weapon id, not from
            // characterId.
            this.CharacterType = characterType;
            this.moveDirection = new CharacterMoveDirection();
            //获取当前角色运用的武器
            string weaponId = GameData.Instance.profileData.CurrWeaponId;
            weaponData = GameData.Instance.weaponDataDictionary[weaponId];
            //玩家类型
            if (characterType == CharacterType.Player)
            {
                MaxBlood = GameData.Instance.gloabalConstantData.majorHealth;
                Blood = MaxBlood;
                string helmetId = GameData.Instance.profileData.CurrHelmetId;
                // A helmet id of "0" means no helmet. Any other id is looked up, and that helmet's
                // health becomes helmetDefenceTime.
                isHaveHelmet = helmetId == "0" ? false : true;
                if (isHaveHelmet)
                {
                    helmetDefenceTime = (int)GameData.Instance.helmetDataDictionary[helmetId].health;
                }
                // The input component is looked for on this object first, then anywhere in the
                // scene.
                input = GetComponent<BaseInput>();
                if (input == null)
                {
                    input = FindObjectOfType<BaseInput>();
                }
            }
            // 塔类型
            if (characterType == CharacterType.Tower)
            {
                // Tower health comes from the profile's current tower, so characterId is not used
                // for towers.
                string currentTowerId = GameData.Instance.profileData.CurrTowerId;
                TowerData towerData = GameData.Instance.towerDataDictionary[currentTowerId];
                MaxBlood = towerData.health;
                Blood = MaxBlood;
            }
            // npc类型
            else if (characterType == CharacterType.Opponent)
            {
                // Opponent data is keyed by characterId, and MaxBlood is set equal to the starting
                // health.
                npcData = GameData.Instance.npcDataDictionary[characterId];
                Blood = npcData.health;
                MaxBlood = Blood;
                isHaveHelmet = npcData.isHaveHelmet;
                AttackValue = npcData.attack;
                string helmetId = NpcData.helmetId;
                if (NpcData.isHaveHelmet)
                {
                    isHaveHelmet = NpcData.isHaveHelmet;
                    helmetDefenceTime = (int)GameData.Instance.helmetDataDictionary[NpcData.helmetId].health;
                }
                ProvideCoin = NpcData.provideCoin;
                // The opponent's speed starts at the minimum speed in its NPC data.
                Speed = NpcData.minSpeed;
                // An opponent is expected to carry an AI component, which is given this character
                // before InitMovement runs.
                ai = GetComponent<AI>();
                ai.Init(this);
            }

            // The panel is fetched for every character type and starts full, with both current and
            // maximum set to MaxBlood.
            bloodPanel = GetComponent<BloodPanel>();
            bloodPanel.Init(gameObject.layer, MaxBlood, MaxBlood, 0, 0, false);
            // Movement setup runs after all stats have been assigned.
            InitMovement();
            // 部队初始化
            characterPartController = GetComponent<CharacterPartController>();
        }
        /// <summary>
        /// 角色的动作和方向初使化
        /// </summary>
        protected virtual void InitMovement()
        {
            // Caching the transform here is what lets Translate work.
            this.myTransform = base.transform;
            #region 移动相关运动
            // The first component of each kind becomes the dedicated reference. Every component,
            // including extra ones of the same kind, still has Init(this) called on it.
            this.movements = base.GetComponentsInChildren<Movement>();
            for (int i = 0; i < this.movements.Length; i++)
            {
                if (this.movements[i] is Attacks && this.attacks == null)
                {
                    this.attacks = (Attacks)this.movements[i];
                }
                if (this.movements[i] is DeathMovement && this.deathMovement == null)
                {
                    this.deathMovement = this.movements[i];
                }
                if (this.movements[i] is GroundMovement && this.groundMovement == null)
                {
                    this.groundMovement = (GroundMovement)this.movements[i];
                }
                if (this.movements[i] is AirMovement && this.airMovement == null)
                {
                    this.airMovement = this.movements[i];
                }
                if (this.movements[i] is DamageMovement && this.damageMovement == null)
                {
                    this.damageMovement = (DamageMovement)this.movements[i];
                }
                this.movements[i].Init(this);
            }
            #endregion
            #region 判断状态
            // 角色行为切换
            this.activeAttack = null;
            // The ground movement starts active whatever State is.
            this.activeMovement = this.groundMovement;
            this.animationEventArgs = new AnimationEventArgs(AnimationState.NONE, AnimationState.NONE);
            this.damageEventArgs = new DamageInfoEventArgs();
            // The facing is reset to the inspector value each time this runs.
            this.currentFacingDirection = this.startFacingDirection;
            #endregion
            #region 碰撞控制
            if (this.switchCollidersOnDirectionChange)
            {
                // Collects the transform of every Collider2D in the hierarchy, including this
                // object's own.
                this.collidersForSwitching =
                    GetComponentsInChildren<Collider2D>()
                    .Select(c => c.transform)
                    .ToArray();
            }

            if (this.characterCanFall)
            {
                // The foot ray's extent is feetWidth by feetHeight, with groundedLookAhead as its
                // look-ahead.
                this.footCollider = new NoAllocationSmartcast();
                footCollider.Mob = this;
                footCollider.RaycastType = MyRaycastType.FOOT;
                this.footCollider.Extent = new Vector3(this.feetWidth, this.feetHeight);
                footCollider.Transform = base.transform;
                this.footCollider.LayerMask = (int)this.geometryLayerMask;
                this.footCollider.LookAhead = this.groundedLookAhead;
            }

            // 角色侧面碰撞
            if (detectSideCollisions)
            {
                // The right ray reaches sideWidth from the transform. The left ray below uses
                // -sideWidth, so the two mirror each other.
                this.rightSideCollider = new NoAllocationSmartcast();
                rightSideCollider.Mob = this;
                this.rightSideCollider.RaycastType = MyRaycastType.SIDE_RIGHT;
                this.rightSideCollider.Extent = new Vector3(this.sideWidth, 0);
                this.rightSideCollider.Transform = base.transform;
                this.rightSideCollider.LayerMask = (int)this.sideLayerMask;
                rightSideCollider.LookAhead = DefaultSideLookAhead;

                this.leftSideCollider = new NoAllocationSmartcast();
                leftSideCollider.Mob = this;
                this.leftSideCollider.RaycastType = MyRaycastType.SIDE_LEFT;
                this.leftSideCollider.Extent = new Vector3(-this.sideWidth, 0);
                this.leftSideCollider.Transform = base.transform;
                this.leftSideCollider.LayerMask = (int)this.sideLayerMask;
                leftSideCollider.LookAhead = DefaultSideLookAhead;
            }
            #endregion
        }
        #endregion 

        #region 运行状态
        /// <summary>
        /// 行走状态
        /// </summary>
        protected virtual void DoUpdate()
        {
            // The transition runs first, so a movement chosen this frame also moves this frame.
            // Its animation priority and state are copied afterwards.
            TransitionMovementControl();
            activeMovement.DoMove();
            animationPriority = activeMovement.AnimationPriority;
            AnimationState = activeMovement.AnimationState;
        }
        /// <summary>
        /// 运动转换是之间的控制
        /// </summary>
        protected virtual void TransitionMovementControl()
        {
            //攻击运动
            for (int i = 0; i < movements.Length; i++)
            {
                // An attack is only taken when it is enabled, the character is in the Ground state
                // and it wants to attack. Reset runs before Attack, which sets State to Default
                // and zeroes velocity. The first matching attack in array order wins.
                if (movements[i].enabled && movements[i] is Attacks && State == CharacterState.Ground && ((Attacks)movements[i]).WantsAttack())
                {
                    Reset();
                    ((Attacks)movements[i]).Attack();
                    // If this attack already has control, it attacks again without another
                    // hand-over.
                    if (activeMovement != movements[i])
                    {
                        activeMovement.LosingControl();
                        movements[i].GainingControl();
                        activeMovement = movements[i];
                        activeAttack = movements[i];
                    }
                    break;
                }
            }
            // ForceMaintainControl lets the active movement block state-based switching, but the
            // attack check above has already run by this point.
            if (activeMovement != null && activeMovement.enabled && activeMovement.ForceMaintainControl())
            {
                return;
            }
            //其他运动
            for (int i = 0; i < movements.Length; i++)
            {
                // Looks for a non-attack movement whose characterState matches State. If the
                // current movement's LosingControl returns true, it keeps control and the method
                // stops. After a switch the loop continues, so a later match can switch again.
                if (State == movements[i].characterState && !(movements[i] is Attacks) && activeMovement != movements[i])
                {
                    if (activeMovement.LosingControl())
                    {
                        return;
                    }
                    movements[i].GainingControl();
                    this.activeMovement = movements[i];
                }
            }
            // 行走/攻击 运动
            if (activeMovement == null)
            {
                // This branch only runs when there is no active movement. A grounded character
                // that is not moving upward gets ground movement; otherwise it gets air movement.
                if (this.grounded && Velocity.y <= 0)
                {
                    if (activeMovement == groundMovement)
                    {
                        return;
                    }

                    activeMovement?.LosingControl();
                    groundMovement.GainingControl();
                    activeMovement = groundMovement;
                }
                else
                {
                    if (activeMovement == airMovement)
                    {
                        return;
                    }
                    this.activeMovement?.LosingControl();
                    airMovement.GainingControl();
                    activeMovement = airMovement;
                }
            }
        }
        #endregion

        #region 碰撞判断
        /// <summary>
        /// 左右碰撞切换
        /// </summary>
        protected virtual void SwitchColliders()
        {
            // Negates the x scale of each collected transform, so calling this twice restores the
            // original.
            for (int i = 0; i < collidersForSwitching.Length; i++)
            {
                collidersForSwitching[i].localScale = new Vector3(-collidersForSwitching[i].localScale.x, collidersForSwitching[i].localScale.y, collidersForSwitching[i].localScale.z);
            }
        }
        /// <summary>
        /// 底部碰撞
        /// </summary>
        protected virtual void DoFeetCollisions()
        {
            // Gravity is only applied when the feet check in this same step did not find ground.
            if (characterCanFall)
            {
                ApplyFeetCollisions();
                if (!grounded)
                {
                    ApplyGravity();
                }
            }
        }
        #endregion

        #region 角色自身动作
        /// <summary>
        /// 转换方向
        /// </summary>
        public virtual void SwitchDirection()
        {
            // The facing flips before the dead check. A dead character therefore still changes
            // facing, but its colliders and movements do not follow and no event is raised.
            currentFacingDirection *= -1;
            if (this.State == CharacterState.Dead || this.movements == null)
            {
                return;
            }
            if (this.switchCollidersOnDirectionChange)
            {
                SwitchColliders();
            }
            for (int i = 0; i < this.movements.Length; i++)
            {
                this.movements[i].SwitchDirection();
            }
            this.OnSwitchDirection();
        }
        /// <summary>
        /// 重设及停止移动
        /// </summary>
        public virtual void Reset()
        {
            // Besides stopping the character, this re-enables the Collider2D on the first
            // CharacterHurtBox found in the children.
            State = CharacterState.Default;
            SetVelocityX(0.0f);
            SetVelocityY(0.0f);
            // 同时有开重设角色的碰撞判定
            CharacterHurtBox characterHurtBox = this.gameObject.GetComponentInChildren<CharacterHurtBox>();
            if (characterHurtBox != null && characterHurtBox.GetComponent<Collider2D>() != null)
            {
                characterHurtBox.GetComponent<Collider2D>().enabled = true;
            }
        }
        /// <summary>
        /// 攻击命中
        /// </summary>
        public virtual void FinishedAttack()
        {
            // Puts ground movement back directly, without calling LosingControl or GainingControl
            // on either movement.
            activeAttack = null;
            State = CharacterState.Ground;
            activeMovement = groundMovement;
        }
        /// <summary>
        /// 角色回血
        /// </summary>
        /// <param name="amount"></param>
        public virtual void Heal(int amount)
        {
        }
        /// <summary>
        /// 死亡后角色消失
        /// </summary>
        public void StartDispear()
        {
            // The flag makes only the first call start the timer. Nothing in this class clears it.
            if(isStartDispear)
            {
                return;
            }
            else
            {
                isStartDispear = true;
            }
            float time = GameData.Instance.gloabalConstantData.deadTimeByGround;
            StartCoroutine(DispearSelf(time));
        }

        /// <summary>
        /// 消失自身
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        IEnumerator DispearSelf(float time)
        {
            // After the delay, every collider object in the hierarchy is moved to the "Ground"
            // layer.
            yield return new WaitForSeconds(time);
            Collider2D[] colliders = this.transform.GetComponentsInChildren<Collider2D>();
            foreach (Collider2D collider in colliders)
            {
                collider.gameObject.layer = LayerMask.NameToLayer("Ground");
            }
        }
        #endregion

        #region 伤害管理
        /// <summary>
        /// 受到伤害
        /// </summary>
        /// <param name="info"></param>
        /// <param name="damageAmount"></param>
        public virtual void Damage(DamageInfo info, float damageAmount)
        {
            // Damage is ignored once Blood is at or below zero, so this path calls Kill only once.
            // For example, Blood 30 and damage 50 leave -20, then the panel, the AI and Kill are
            // updated in that order.
            if (Blood <= 0)
            {
                return;
            }
            Blood -= damageAmount;
            if (bloodPanel != null)
            {
                bloodPanel.ChangeBlood(Blood, MaxBlood);
                bloodPanel.ChangeShield(0, 0);
            }
            if (ai != null)
            {
                // The AI hears about the hit before Kill runs.
                ai.Damaged(info);
            }

            if (Blood <= 0)
            {
                Kill(info);
            }
        }
        /// <summary>
        /// 死亡
        /// </summary>
        public virtual void Kill(DamageInfo info)
        {
            // A character killed with blood left, as a self-kill is, has none after it.
            if (Blood > 0)
            {
                // Blood is only set to zero when it was still positive. An overkill value such as
                // -20 stays as it is.
                Blood = 0;
            }
            if (ai != null)
            {
                ai.Killed(info);
                // Only characters with an AI post MonsterKilled; the player posts CharacterDead.
                Singleton<XJEventManager>.Instance.PostNotification(XJEventType.MonsterKilled, this, null);
            }
            // Subscribers hear about the death after the AI and the event manager.
            if (DeadEvent != null)
            {
                DeadEvent(this, null);
            }
            // The player's death is also posted to the global event manager.
            if (CharacterType == CharacterType.Player)
            {
                Singleton<XJEventManager>.Instance.PostNotification(XJEventType.CharacterDead, this, null);
            }
        }
        #endregion

        #region 角色位移控制
        /// <summary>
        /// 偏移
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="applyYTransformsInWorldSpace"></param>
        public virtual void Translate(float x, float y, bool applyYTransformsInWorldSpace = false)
        {
            // With world-space y, the vertical move ignores the transform's rotation or flip,
            // while x still follows its local axis.
            if (applyYTransformsInWorldSpace)
            {
                myTransform.Translate(0, y, 0, Space.World);
                myTransform.Translate(x, 0, 0, Space.Self);
            }
            else
            {
                myTransform.Translate(x, y, 0, Space.Self);
            }
        }

        /// <summary>
        /// 添加速度
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public virtual void AddVelocity(float x, float y)
        {
            // For example, Velocity.y of -14 plus -3 gives -17, which is then raised to the
            // terminalVelocity of -15.
            Velocity = new Vector2(Velocity.x + x, Velocity.y + y);
            
            if (Velocity.y < terminalVelocity)
            {
                Velocity = new Vector2(Velocity.x, terminalVelocity);
            }
        }

        /// <summary>
        /// 设置横轴速度
        /// </summary>
        /// <param name="x"></param>
        public virtual void SetVelocityX(float x)
        {
            Velocity = new Vector2(x, Velocity.y);
        }
        /// <summary>
        /// 设置纵轴速度
        /// </summary>
        /// <param name="y"></param>
        public virtual void SetVelocityY(float y)
        {
            // The same downward clamp applies here, so a call with -20 stores -15.
            Velocity = new Vector2(Velocity.x, y);
            if (Velocity.y < terminalVelocity)
            {
                Velocity = new Vector2(Velocity.x, terminalVelocity);
            }
        }
        /// <summary>
        /// 添加动画状态
        /// </summary>
        /// <param name="state"></param>
        public virtual void AddAnimationState(AnimationState state)
        {
            // Goes through the property setter, so the change event fires only when the state
            // actually differs.
            this.AnimationState = state;
        }
        /// <summary>
        /// 添加重力影响
        /// </summary>
        public virtual void ApplyGravity()
        {
            // For example, customGravity -15 and FrameTime 0.02 lower Velocity.y by 0.3. The
            // character then moves by the new Velocity.y times 0.02 on its own y axis.
            AddVelocity(0, TimeManager.FrameTime * customGravity);
            if (Velocity.y < terminalVelocity)
            {
                SetVelocityY(terminalVelocity);
            }            
            Translate(0, Velocity.y * TimeManager.FrameTime, false);
        }
        /// <summary>
        /// 添加角色底部碰撞
        /// </summary>
        public virtual void ApplyFeetCollisions()
        {
	        // move holds penetration as a negative value, groundedPos the gap to the ground, and
	        // GroundLayer stays -1 unless ground is found.
	        float move = 0f;
	        float groundedPos = float.MaxValue;
	        GroundLayer = -1;
	        grounded = false;
	        RaycastHit2D feetRaycast = footCollider.GetRaycastHit();
	        if (feetRaycast.collider != null)
	        {
                // Converts the hit fraction along a ray of length Length + LookAhead into a
                // distance past Length. With Length 1, LookAhead 0.1 and fraction 0.8, the result
                // is 0.88 - 1 = -0.12, which is penetration. With fraction 0.95 it is 0.045, a
                // small gap.
                float distance = feetRaycast.fraction * (footCollider.Length + footCollider.LookAhead) - footCollider.Length;
                if (distance < move)
		        {
			        move = distance;
		        }
		        // Compares against groundedLookAhead, the same value InitMovement gave the ray as
		        // its look-ahead. Both penetration and gaps up to that value count as grounded.
		        if (distance <= groundedLookAhead)
		        {
			        grounded = true;
			        if (distance < groundedPos)
			        {
				        groundedPos = distance;
			        }

			        // Records which layer the character stands on.
			        GroundLayer = feetRaycast.collider.gameObject.layer;
		        }
	        }

	        if (grounded)
	        {
		        // Only downward or zero vertical speed is cancelled, so a character leaving the
		        // ground upward keeps its speed.
		        if (Velocity.y <= 0)
		        {
			        SetVelocityY(0.0f);
		        }
	        }
	
	        // Penetration takes priority: -0.12 moves the character up by 0.12. Otherwise a
	        // grounded movement that asks for snapping moves down by the gap, for example 0.045,
	        // in world space.
	        if (move < 0f)
	        {
		        Translate(0, -move, false);
	        }
	        else if (grounded && activeMovement.ShouldSnapToGround)
	        {
		        Translate(0, -groundedPos, true);
	        }
        }
        /// <summary>
        /// 添加角色边缘碰撞
        /// </summary>
        public virtual void ApplySideCollisions()
        {
	        // move keeps the larger side overlap and direction records which side it came from.
	        float move = 0f;
	        int direction = 0;
	        RaycastHit2D closeLeftRaycast = leftSideCollider.GetRaycastHit();
	        RaycastHit2D closeRightRaycast = rightSideCollider.GetRaycastHit();
	
	        // The left side is checked when facing left or zero, or when moving left. The right
	        // side is checked when facing right or zero, or when moving right. If both sides
	        // overlap, the deeper one wins.
	        if (currentFacingDirection <= 0 || Velocity.x < 0)
	        {
		        if (closeLeftRaycast.collider != null)
		        {
			        pushDistance = 0;
			        // A positive value is overlap. For example, Length 0.5, LookAhead 0.05 and
			        // fraction 0.8 give 0.5 - 0.44 = 0.06.
			        float distance = leftSideCollider.Length - closeLeftRaycast.fraction * (leftSideCollider.Length + leftSideCollider.LookAhead);
                    if (distance > move)
			        {
				        move = distance;
				        direction = -1;
			        }
		        }
	        }
	
	        if (currentFacingDirection >= 0 || Velocity.x > 0)
	        {
		        if (closeRightRaycast.collider != null)
		        {
                    pushDistance = 0;
                    float distance = rightSideCollider.Length - closeRightRaycast.fraction * (rightSideCollider.Length + rightSideCollider.LookAhead);
                    if (distance > move)
			        {
				        move = distance;
                        direction = 1;
			        }
		        }
	        }
	
	        if (move > 0)
	        {
		        // Moves away from the blocked side by the overlap. Velocity is then cancelled only
		        // if it points toward that side.
		        Translate(-direction * move, 0, false);

		        if (direction > 0)
		        {
			        if (Velocity.x > 0)
			        {
				        SetVelocityX(0.0f);
			        }
		        }
    		
		        if (direction < 0)
		        {
			        if (Velocity.x < 0)
			        {
				        SetVelocityX(0.0f);
			        }
		        }
	        }
        }
        /// <summary>
        /// 设置击退
        /// </summary>
        /// <param name="distance"></param>
        /// <param name="time"></param>
        /// <param name="direction"></param>
        public void PushCharacter(float distance,float time,int direction)
        {
            // Speed is distance divided by time and signed by direction. For example, 2 units in
            // 0.5 with direction -1 gives -4. A time of zero gives an infinite float speed.
            pushDistance = distance;
            pushSpeed = direction * distance / time;
        }
        /// <summary>
        /// 击退移动
        /// </summary>
	    private void DoPush()
        {
            // Moves by speed times frame time and counts the covered distance off pushDistance.
            float push = pushSpeed * TimeManager.FrameTime;
            Translate(push, 0f, false);
            pushDistance -= Mathf.Abs(push);
        }
        /// <summary>
        /// 头盔防护显示
        /// </summary>
        /// <param name="isOpen"></param>
        public void OperateDefence(bool isOpen = true)
        {
            // Looks for a child at the path "collider/Defence" and does nothing if it is missing.
            Transform effectTransform = this.transform.Find("collider/Defence");
            GameObject effect = effectTransform != null ? effectTransform.gameObject : null;
            if(effect != null) {
                effect.SetActive(isOpen);
            }
        }
        /// <summary>
        /// 显示爆头标志
        /// </summary>
        public void HitHead()
        {
            // Only the panel shows the headshot; Blood is not changed here.
            bloodPanel.HeadShot();
        }
        /// <summary>
        /// 设置NPC当前血条
        /// </summary>
        public virtual void SetInitHealth(float blood,float maxBlood)
        {
            // Changes only what the panel shows. Blood and MaxBlood keep their values.
            bloodPanel.Init(gameObject.layer, blood, maxBlood, 0, 0, false);
        }
        #endregion
    }
}
