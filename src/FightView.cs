/*
 * Drives the in-battle HUD: three arrow-skill buttons that pick the hero's current skill attack,
 * up to three tower-skill buttons built from the profile's skill id list, and texts for coins,
 * waves or kills, and stage. Init runs through InitOnce. It finds the child widgets, fills texts
 * from GameData, wires the button clicks and then posts GameStart. Listeners added in OnEnable
 * refresh texts on NewWave and MonsterKilled, subscribe to the main character's release events on
 * FightStart, and push the end screen on FightEnd. The selected arrow lives in
 * GameData.dataUnion.currSkillAttackType: the buttons write it, and ReleaseSkill reads it and may
 * reset it to normal attack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class FightView : BaseView
{
    /// <summary>
    /// Set while the view is enabled and cleared on disable, so it is null whenever no fight HUD is
    /// enabled.
    /// </summary>
    public static FightView Instance;
    //技能冷却程度
    private CoolDownControl skillCoolDown1;
    private CoolDownControl skillCoolDown2;
    private CoolDownControl skillCoolDown3;
    //放技能按钮
    private Button skillButton1;
    private Button skillButton2;
    private Button skillButton3;
    //暂停按钮
    private Button pauseButton;
    //塔技能按钮
    private GameObject specialSkillButton1;
    private GameObject specialSkillButton2;
    private GameObject specialSkillButton3;
    //技能花费显示文本
    private GameObject skillCostTip1;
    private GameObject skillCostTip2;
    private GameObject skillCostTip3;
    //技能激活效果显示物体
    private GameObject skillCoolDownEffect1;
    private GameObject skillCoolDownEffect2;
    private GameObject skillCoolDownEffect3;
    //特殊技能按钮队列
    private List<GameObject> specialSkillButtonList;
    //城塔2、3、4技能Id表
    private List<string> specialSkillList;
    //技能剩余数量显示
    private Text skillText1;
    private Text skillText2;
    private Text skillText3;
    //金币数量显示
    private Text coinText;
    //波数显示
    private Text waveText;
    //关卡进度显示
    private Text stageProcessText;
    //当前技能类型
    private SkillType skillType;
    /// <summary>
    /// Records that this instance has already used the opening GameStart delay.
    /// </summary>
    private bool sceneShowFinish;
    /// <summary>
    /// Each flag is set to true by Init. It turns false when its button selects the skill with zero
    /// stock and enough coins, or when ReleaseSkill drops back to normal attack. ReleaseSkill reads
    /// true as meaning the stocked arrows just ran out.
    /// </summary>
    private bool isHaveStormArrow;
    private bool isHaveFireArrow;
    private bool isHaveIceArrow;
    void Awake()
    {
        //播放游戏背景音乐
        AudioManager.Instance.StopMusic();
        AudioManager.Instance.PlayMusic(MusicType.GameScene);
    }
    /// <summary>
    /// The four listeners added here are removed in OnDisable with the same handlers, so events
    /// reach the view only while it is enabled.
    /// </summary>
    void OnEnable()
    {
        Instance = this;
        //添加监听
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.FightStart, ShowSkillAndCoin);
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.NewWave, Wave);
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.MonsterKilled, UpdateCoinCount);
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.FightEnd, FightEnd);
    }
    void OnDisable()
    {
        Instance = null;
        //移除监听
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.FightStart, ShowSkillAndCoin);
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.NewWave, Wave);
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.MonsterKilled, UpdateCoinCount);
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.FightEnd, FightEnd);
    }
    //初始化
    public override void InitOnce()
    {
        base.InitOnce();
        Init();
    }
    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);
    }
    public override void OnExit(BaseContext context)
    {
        base.OnExit(context);
        // Leaving destroys the view object, and that also runs OnDisable, which drops its event
        // listeners.
        Destroy(gameObject);
    }
    public override void OnPause(BaseContext context)
    {
        base.OnPause(context);
        // Scaling to zero hides the HUD but keeps it enabled, so the listeners from OnEnable keep
        // receiving events during the pause.
        this.gameObject.transform.localScale = Vector3.zero;
        // The selected-skill glow is turned off on pause and back on in OnResume for the skill
        // still selected in dataUnion.
        skillCoolDownEffect1.SetActive(false);
        skillCoolDownEffect2.SetActive(false);
        skillCoolDownEffect3.SetActive(false);
    }
    public override void OnResume(BaseContext context)
    {
        base.OnResume(context);
        this.gameObject.transform.localScale = Vector3.one;
        skillCoolDownEffect1.SetActive(GameData.Instance.dataUnion.currSkillAttackType == SkillAttackType.StormAttack);
        skillCoolDownEffect2.SetActive(GameData.Instance.dataUnion.currSkillAttackType == SkillAttackType.FireArrowAttack);
        skillCoolDownEffect3.SetActive(GameData.Instance.dataUnion.currSkillAttackType == SkillAttackType.IceArrowAttack);
    }
	public void Init()
	{
        // Each Init starts with every arrow treated as coming from stock.
        isHaveStormArrow = true;
        isHaveFireArrow = true;
        isHaveIceArrow = true;

        specialSkillButtonList = new List<GameObject>();
        //技能按钮
        skillCoolDown1 = this.transform.Find("Skill1").GetComponent<CoolDownControl>();
        skillCoolDown2 = this.transform.Find("Skill2").GetComponent<CoolDownControl>();
        skillCoolDown3 = this.transform.Find("Skill3").GetComponent<CoolDownControl>();
        skillButton1 = this.transform.Find("Skill1").GetComponent<Button>();
        skillButton2 = this.transform.Find("Skill2").GetComponent<Button>();
        skillButton3 = this.transform.Find("Skill3").GetComponent<Button>();
        pauseButton = transform.Find("Pause").GetComponent<Button>();
        //技能粒子激活效果
        //前台技能
        if (Camera.allCameras[0].aspect > 1.5f)
        {
            // The glow object depends on the first camera's shape. An aspect above 1.5, such as
            // 16:9 (about 1.78), uses UI_Left_Up, while 4:3 (about 1.33) takes the else branch and
            // uses UI_Left_Up1.
            skillCoolDownEffect1 = this.transform.Find("Skill1/UI_Left_Up").gameObject;
            skillCoolDownEffect2 = this.transform.Find("Skill2/UI_Left_Up").gameObject;
            skillCoolDownEffect3 = this.transform.Find("Skill3/UI_Left_Up").gameObject;
        }
        else
        {
            skillCoolDownEffect1 = this.transform.Find("Skill1/UI_Left_Up1").gameObject;
            skillCoolDownEffect2 = this.transform.Find("Skill2/UI_Left_Up1").gameObject;
            skillCoolDownEffect3 = this.transform.Find("Skill3/UI_Left_Up1").gameObject;
        }
        //后台技能
        specialSkillButton1 = this.transform.Find("SpecialSkill1").gameObject;
        specialSkillButton2 = this.transform.Find("SpecialSkill2").gameObject;
        specialSkillButton3 = this.transform.Find("SpecialSkill3").gameObject;
        skillCostTip1 = this.transform.Find("Skill1/CostTips").gameObject;
        skillCostTip2 = this.transform.Find("Skill2/CostTips").gameObject;
        skillCostTip3 = this.transform.Find("Skill3/CostTips").gameObject;
        specialSkillButtonList.Add(specialSkillButton1);
        specialSkillButtonList.Add(specialSkillButton2);
        specialSkillButtonList.Add(specialSkillButton3);

        // Tower-skill buttons start hidden and unclickable. SpecialSkillInit shows one button per
        // id, and ShowSkillAndCoin makes them clickable on FightStart.
        specialSkillButton1.SetActive(false);
        specialSkillButton2.SetActive(false);
        specialSkillButton3.SetActive(false);
        specialSkillButton1.GetComponent<Button>().interactable = false;
        specialSkillButton2.GetComponent<Button>().interactable = false;
        specialSkillButton3.GetComponent<Button>().interactable = false;
        //技能数量
        skillText1 = transform.Find("Skill1/count").GetComponent<Text>();
        skillText2 = transform.Find("Skill2/count").GetComponent<Text>();
        skillText3 = transform.Find("Skill3/count").GetComponent<Text>();
        //金币数量
        coinText = transform.Find("coinbackground/Text").GetComponent<Text>();
        waveText = transform.Find("Wave").GetComponent<Text>();
        stageProcessText = transform.Find("StageProcess").GetComponent<Text>();
        //技能类型初始化
        GameData.Instance.dataUnion.currSkillAttackType = SkillAttackType.NormalAttack;
        skillCoolDownEffect1.SetActive(false);
        skillCoolDownEffect2.SetActive(false);
        skillCoolDownEffect3.SetActive(false);
        //进度和波数
        if (GameData.Instance.gameMode == GameMode.ArcadeMode)
        {
            // The wave text shows the stage's total wave count, looked up by the key stage + 100
            // as a string, so stage 5 reads entry 105.
            stageProcessText.text = "STAGE:" + GameData.Instance.dataUnion.currEnterStage;
            waveText.text = "WAVE: " + GameData.Instance.stageDataDictionary[(GameData.Instance.dataUnion.currEnterStage + 100) + string.Empty].totalWaveNum;
        }
        // Rush mode shows a kill counter in the wave text instead, starting at 0 and refreshed in
        // UpdateCoinCount.
        if (GameData.Instance.gameMode == GameMode.RushMode)
        {
            waveText.text = "KILLED:" + 0;
        }
        //技能信息初始化
        for (int i = 0; i < 3; i++)
        {
            // Only the first three entries of skillAttackList are read, so it must hold at least
            // three. Each entry's type picks which button's cost tip it fills. The price is
            // buyArrowEx times coinCost, so a coinCost of 10 with buyArrowEx 2 shows 20.
            if (GameData.Instance.dataUnion.skillAttackList[i].skillAttackType == SkillAttackType.StormAttack)
            {
                skillCostTip1.GetComponent<Text>().text = string.Empty + GameData.Instance.gloabalConstantData.buyArrowEx * GameData.Instance.dataUnion.skillAttackList[i].coinCost;
            }
            if (GameData.Instance.dataUnion.skillAttackList[i].skillAttackType == SkillAttackType.FireArrowAttack)
            {
                skillCostTip2.GetComponent<Text>().text = string.Empty + GameData.Instance.gloabalConstantData.buyArrowEx * GameData.Instance.dataUnion.skillAttackList[i].coinCost;
            }
            if (GameData.Instance.dataUnion.skillAttackList[i].skillAttackType == SkillAttackType.IceArrowAttack)
            {
                skillCostTip3.GetComponent<Text>().text = string.Empty + GameData.Instance.gloabalConstantData.buyArrowEx * GameData.Instance.dataUnion.skillAttackList[i].coinCost;
            }
        }

        // With zero stock the count label is hidden and the coin price is shown instead. Otherwise
        // the label shows the stock, such as x3.
        if (GameData.Instance.profileData.StormSkillNum == 0)
        {
            skillText1.gameObject.SetActive(false);
            skillCostTip1.SetActive(true);
        }
        else
        {
            skillText1.text = "x" + GameData.Instance.profileData.StormSkillNum;
        }
        if (GameData.Instance.profileData.FireSkillNum == 0)
        {
            skillText2.gameObject.SetActive(false);
            skillCostTip2.SetActive(true);
        }
        else
        {
            skillText2.text = "x" + GameData.Instance.profileData.FireSkillNum;
        }
        if (GameData.Instance.profileData.IceSkillNum == 0)
        {
            skillText3.gameObject.SetActive(false);
            skillCostTip3.SetActive(true);
        }
        else
        {
            skillText3.text = "x" + GameData.Instance.profileData.IceSkillNum;
        }

        coinText.text = GameData.Instance.profileData.Coin + string.Empty;

        SpecialSkillInit();

        // Clearing before adding leaves exactly one click handler per button even if Init runs
        // again.
        skillButton1.onClick.RemoveAllListeners();
        // Clicking toggles the storm skill. If another type is selected and stock is zero, the
        // player needs coins of at least entry 1002's coinCost times buyArrowEx, or the click does
        // nothing. With enough coins, isHaveStormArrow is cleared to mark a paid arrow. Selecting
        // shows only this button's glow, and clicking while already selected goes back to normal
        // attack.
        skillButton1.onClick.AddListener(() =>
            {
                //添加技能激活效果
                if (GameData.Instance.dataUnion.currSkillAttackType != SkillAttackType.StormAttack)
                {
                    if (GameData.Instance.profileData.StormSkillNum == 0)
                    {
                        if (GameData.Instance.profileData.Coin < GameData.Instance.attackDataDictionary["1002"].coinCost * GameData.Instance.gloabalConstantData.buyArrowEx)
                        {
                            return;
                        }
                        else
                        {
                            isHaveStormArrow = false;
                        }
                    }
                    GameData.Instance.dataUnion.currSkillAttackType = SkillAttackType.StormAttack;
                    skillCoolDownEffect1.SetActive(true);
                    skillCoolDownEffect2.SetActive(false);
                    skillCoolDownEffect3.SetActive(false);
                }
                else
                {
                    GameData.Instance.dataUnion.currSkillAttackType = SkillAttackType.NormalAttack;
                    skillCoolDownEffect1.SetActive(false);
                }
            });
        skillButton2.onClick.RemoveAllListeners();
        // Same toggle as the storm button, for fire arrows, priced from entry 1003 and marking a
        // paid arrow in isHaveFireArrow.
        skillButton2.onClick.AddListener(() =>
            {
                if (GameData.Instance.dataUnion.currSkillAttackType != SkillAttackType.FireArrowAttack)
                {
                    if (GameData.Instance.profileData.FireSkillNum == 0)
                    {
                        if (GameData.Instance.profileData.Coin < GameData.Instance.attackDataDictionary["1003"].coinCost * GameData.Instance.gloabalConstantData.buyArrowEx)
                        {
                            return;
                        }
                        else
                        {
                            isHaveFireArrow = false;
                        }
                    }
                    GameData.Instance.dataUnion.currSkillAttackType = SkillAttackType.FireArrowAttack;
                    skillCoolDownEffect1.SetActive(false);
                    skillCoolDownEffect2.SetActive(true);
                    skillCoolDownEffect3.SetActive(false);
                }
                else
                {
                    GameData.Instance.dataUnion.currSkillAttackType = SkillAttackType.NormalAttack;
                    skillCoolDownEffect2.SetActive(false);
                }
            });
        skillButton3.onClick.RemoveAllListeners();
        // Same toggle for ice arrows, priced from entry 1004 and using isHaveIceArrow.
        skillButton3.onClick.AddListener(() =>
            {
                if (GameData.Instance.dataUnion.currSkillAttackType != SkillAttackType.IceArrowAttack)
                {
                    if (GameData.Instance.profileData.IceSkillNum == 0)
                    {
                        if (GameData.Instance.profileData.Coin < GameData.Instance.attackDataDictionary["1004"].coinCost * GameData.Instance.gloabalConstantData.buyArrowEx)
                        {
                            return;

                        }
                        else
                        {
                            isHaveIceArrow = false;
                        }
                    }
                    GameData.Instance.dataUnion.currSkillAttackType = SkillAttackType.IceArrowAttack;
                    skillCoolDownEffect1.SetActive(false);
                    skillCoolDownEffect2.SetActive(false);
                    skillCoolDownEffect3.SetActive(true);
                }
                else
                {
                    GameData.Instance.dataUnion.currSkillAttackType = SkillAttackType.NormalAttack;
                    skillCoolDownEffect3.SetActive(false);
                }
            });
        // Removing Pause before adding it keeps a single Pause handler across repeated Init calls.
        pauseButton.onClick.RemoveListener(Pause);
        pauseButton.onClick.AddListener(Pause);
		SpecialSkillInit();

        //游戏开始倒计时
        if (!sceneShowFinish)
        {
            // The first Init delays GameStart by 0.8 seconds through StartGame. Later calls on
            // this instance take the else branch and post it at once.
            StartCoroutine(StartGame());
            sceneShowFinish = true;
        }
        else
        {
            Singleton<XJEventManager>.Instance.PostNotification(XJEventType.GameStart, this);
        }
	}
    /// <summary>
    /// 开始游戏倒计时
    /// </summary>
    IEnumerator StartGame()
    {
        // WaitForSeconds runs on scaled time, so a zero Time.timeScale would hold GameStart back.
        yield return new WaitForSeconds(0.8f);
        Singleton<XJEventManager>.Instance.PostNotification(XJEventType.GameStart, this);
    }
    /// <summary>
    /// 战斗开始时作用
    /// </summary>
    void ShowSkillAndCoin(System.Object sender, EventArgs args)
    {
        // This runs on FightStart, so dataUnion.mainCharacter must be set by then. The
        // subscriptions link the character's release events to the cooldown displays on the
        // buttons.
        Character mainCharacter = GameData.Instance.dataUnion.mainCharacter;
        //添加监听
        mainCharacter.SkillAttackEvent += this.ReleaseSkill;
        mainCharacter.TowerReleaseSkillEvent += this.TowerReleaseSkill;
        //技能图标启用
        for (int i = 0; i < specialSkillButtonList.Count; i++)
        {
            specialSkillButtonList[i].GetComponent<Button>().interactable = true;
        }
    }
    /// <summary>
    /// 暂停，停止游戏
    /// </summary>
    void Pause()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        TimeManager.Instance.Pause(true);
        Singleton<ContextManager>.Instance.Push(new PauseContext());
    }
    /// <summary>
    /// 战斗结束，传NotificationCenter时做的操作
    /// </summary>
    void FightEnd(System.Object sender, EventArgs args)
    {
        Singleton<ContextManager>.Instance.Push(new EndContext());
    }
    /// <summary>
    /// 更新金币数量,传NotificationCenter时做的操作
    /// </summary>
    void UpdateCoinCount(System.Object sender, EventArgs args)
    {
        // On each MonsterKilled, rush mode refreshes the kill count from currRushKillNum, and
        // every mode refreshes the coin text from the profile. The sender is cast to Character, so
        // the event has to be posted with a Character as sender.
        if (GameData.Instance.gameMode == GameMode.RushMode)
        {
            waveText.text = "KILLED:" + GameData.Instance.dataUnion.currRushKillNum;
        }
        Character character = (Character)sender;

        coinText.text = GameData.Instance.profileData.Coin + string.Empty;
    }
    /// <summary>
    /// 读条开始_Character
    /// </summary>
    void ReleaseSkill(System.Object sender, EventArgs args)
    {
        // Runs when the main character raises SkillAttackEvent and acts on whichever arrow is
        // selected; normal attack matches no case and changes nothing. Each case starts the
        // matching button's cooldown. If stock then reads zero, the case hides the count, shows
        // the price and refreshes the coins; otherwise it shows the remaining stock.
        switch (GameData.Instance.dataUnion.currSkillAttackType)
        {
            case SkillAttackType.StormAttack:
                skillCoolDown1.Init(1, SkillType.character);    //技能较为特殊，得加个角色参数
                // Example: with one stocked arrow selected, isHaveStormArrow is still true, so a
                // release that leaves zero stock drops back to normal attack. After a paid
                // selection the flag is false, and the skill stays selected while coins cover the
                // next arrow.
                if (GameData.Instance.profileData.StormSkillNum == 0)
                {
                    // Once stock is empty, the skill goes back to normal attack if this arrow came
                    // from stock, or if coins fall below the next arrow's price, as the button
                    // checks it.
                    if (isHaveStormArrow || GameData.Instance.profileData.Coin < GameData.Instance.attackDataDictionary["1002"].coinCost * GameData.Instance.gloabalConstantData.buyArrowEx)
                    {
                        GameData.Instance.dataUnion.currSkillAttackType = SkillAttackType.NormalAttack;
                        skillCoolDownEffect1.SetActive(false);
                        // With the flag cleared, later selections of this skill go through the
                        // button's coin check.
                        isHaveStormArrow = false;
                    }
                    skillText1.gameObject.SetActive(false);
                    skillCostTip1.SetActive(true);
                    coinText.text = string.Empty + GameData.Instance.profileData.Coin;
                }
                else
                {
                    skillText1.text = "x" + GameData.Instance.profileData.StormSkillNum;
                }
                break;
            case SkillAttackType.FireArrowAttack:
                skillCoolDown2.Init(2, SkillType.character);
                if (GameData.Instance.profileData.FireSkillNum == 0)
                {
                    // Same stock and price handling as the storm case, using entry 1003 and
                    // isHaveFireArrow.
                    if (isHaveFireArrow || GameData.Instance.profileData.Coin < GameData.Instance.attackDataDictionary["1003"].coinCost * GameData.Instance.gloabalConstantData.buyArrowEx)
                    {
                        GameData.Instance.dataUnion.currSkillAttackType = SkillAttackType.NormalAttack;
                        skillCoolDownEffect2.SetActive(false);
                        isHaveFireArrow = false;
                    }
                    skillText2.gameObject.SetActive(false);
                    skillCostTip2.SetActive(true);
                    coinText.text = string.Empty + GameData.Instance.profileData.Coin;
                }
                else
                {
                    skillText2.text = "x" + GameData.Instance.profileData.FireSkillNum;
                }
                break;
            case SkillAttackType.IceArrowAttack:
                skillCoolDown3.Init(3, SkillType.character);
                if (GameData.Instance.profileData.IceSkillNum == 0)
                {
                    // Same stock and price handling as the storm case, using entry 1004 and
                    // isHaveIceArrow.
                    if (isHaveIceArrow || GameData.Instance.profileData.Coin < GameData.Instance.attackDataDictionary["1004"].coinCost * GameData.Instance.gloabalConstantData.buyArrowEx)
                    {
                        GameData.Instance.dataUnion.currSkillAttackType = SkillAttackType.NormalAttack;
                        skillCoolDownEffect3.SetActive(false);
                        isHaveIceArrow = false;
                    }
                    skillText3.gameObject.SetActive(false);
                    skillCostTip3.SetActive(true);
                    coinText.text = string.Empty + GameData.Instance.profileData.Coin;
                }
                else
                {
                    skillText3.text = "x" + GameData.Instance.profileData.IceSkillNum;
                }
                break;
        }
    }
    /// <summary>
    /// 读条开始_Tower
    /// </summary>
    void TowerReleaseSkill(System.Object sender, EventArgs args)
    {
        // Compares currReleaseSkillType with each id's attack type and starts the cooldown on the
        // button with the same index. This relies on SpecialSkillInit pairing list index i with
        // button i. The first Init argument is the enum's integer value minus 13, so a value of 14
        // passes 1.
        for (int i = 0; i < specialSkillList.Count; i++)
        {
            if (GameData.Instance.dataUnion.currReleaseSkillType == GameData.Instance.attackDataDictionary[specialSkillList[i]].skillAttackType)
            {
                specialSkillButtonList[i].transform.GetComponent<CoolDownControl>().Init((int)GameData.Instance.dataUnion.currReleaseSkillType - 13, SkillType.tower);
            }
        }
    }
    /// <summary>
    /// 更新波数,传NotificationCenter时做的操作
    /// </summary>
    void Wave(System.Object sender, EventArgs args)
    {
        // Shows the remaining wave count. In rush mode the same text also carries the kill count,
        // so whichever event came last decides what it shows.
        waveText.text = "WAVE:" + GameData.Instance.dataUnion.currSurplusWaveNum;
    }

	void SpecialSkillInit()
	{
        // specialSkillList refers to the profile's own UsingSkillIdList, so the click handlers and
        // TowerReleaseSkill read that list as it is at call time. It can hold at most three ids,
        // one per button, and buttons beyond its count stay hidden.
        specialSkillList = GameData.Instance.profileData.UsingSkillIdList;

        for (int i = 0; i < specialSkillList.Count; i++)
        {
            specialSkillButtonList[i].SetActive(true);
            // Each icon is loaded from Resources under Texture/Weapons/icon_skill using the
            // skill's icon field.
            specialSkillButtonList[i].transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/Weapons/icon_skill/" + GameData.Instance.attackDataDictionary[specialSkillList[i]].icon);
            // j copies i for this pass. A lambda that captured the for variable itself would see
            // its final value, the list count, on every click.
            int j = i;
            specialSkillButtonList[i].transform.GetComponent<Button>().onClick.RemoveAllListeners();
            specialSkillButtonList[i].transform.GetComponent<Button>().onClick.AddListener(() =>
                {
                    // A click only records which tower skill is wanted and posts ReleaseSkill. The
                    // cooldown starts later, in TowerReleaseSkill, when the character raises
                    // TowerReleaseSkillEvent.
                    GameData.Instance.dataUnion.currReleaseSkillType = GameData.Instance.attackDataDictionary[specialSkillList[j]].skillAttackType;
                    Singleton<XJEventManager>.Instance.PostNotification(XJEventType.ReleaseSkill, this);
                });
        }
	}
}
