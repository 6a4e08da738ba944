/*
 * Runs one fight scene. Awake sizes the camera to the screen and Start loads the stage background
 * and the main menu context. On GameStart a tower is built; after a delay the player is added, and
 * from then on Update spawns monsters wave by wave from the chosen stage's data. Kill and death
 * events add coins and profile stats and end the fight once. GameEnd, or the ResetData call at the
 * top of each Init, destroys or pools everything spawned and zeroes the counters, while in rush
 * mode six coroutines keep raising the health, speed and coin added to each new monster.
 */
using UnityEngine;
using System.Collections;
using ZendaRa;
using System.Collections.Generic;
using ZendaRa.StrategyGameKit;
using DG.Tweening;


public class FightSceneManager : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently woken manager.
	/// </summary>
	public static FightSceneManager instance;
	/// <summary>
	/// Archers on the middle lane; its count is held under bowNum and each kill removes the archer,
	/// which frees a slot.
	/// </summary>
	List<Character>  middleMonster;
	/// <summary>
	/// Every listener added here is removed in OnDisable with the same handler, so a disabled
	/// manager receives no events.
	/// </summary>
	void OnEnable(){
		Singleton<XJEventManager>.Instance.AddListener(XJEventType.MonsterKilled, MonsterKilled);
		Singleton<XJEventManager>.Instance.AddListener(XJEventType.CharacterDead, PlayerKilled);
		Singleton<XJEventManager>.Instance.AddListener(XJEventType.ReleaseSkill, ReleaseSkillEvent);

		Singleton<XJEventManager>.Instance.AddListener(XJEventType.GameStart, GameStart);
		Singleton<XJEventManager>.Instance.AddListener(XJEventType.GameEnd, GameEnd);
	}

	void OnDisable(){
		Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.MonsterKilled, MonsterKilled);
		Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.CharacterDead, PlayerKilled);
		Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.ReleaseSkill, ReleaseSkillEvent);

		Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.GameStart, GameStart);
		Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.GameEnd, GameEnd);
	}

	void Awake(){
		instance = this;
		// The first camera's aspect, clamped to 4:3..16:9, maps to 0..1 and gives an orthographic
		// size from 6 down to 4.5; e.g. aspect 1.5 gives lerpRate 0.375 and size 5.4375. The size
		// is only set when more than one camera exists.
		float rate = Camera.allCameras[0].aspect;
		Debug.Log ("scree rate" + rate);
		rate = Mathf.Clamp (rate, 1.3333334f, 1.7777778f);
		float lerpRate = (rate - 1.3333334f)/0.44444445f;
		int len = Camera.allCameras.Length;
		if (len > 1) {
			Camera.allCameras [0].orthographicSize = 6 + -1.5f * lerpRate;
		}
		// Both managers are initialised here, before Start pushes the main menu context.
		Singleton<ContextManager>.Instance.Init();
		Singleton<UIManager>.Instance.Init();

	}
	string sceneName;
	// Use this for initialization
	void Start () {
		// The background comes from the stage keyed by the profile's current stage progress;
		// SpawnMonsterFromPool reads the same scene name again to pick archer platforms.
		sceneName = GameData.Instance.stageDataDictionary[string.Concat(GameData.Instance.profileData.CurrStageProcess)].scene;
		Debug.Log(100 + GameData.Instance.profileData.CurrStageProcess);
		GameObject prefab = Resources.Load("Prefab/Background/" + sceneName) as GameObject;
		GameObject background = Instantiate(prefab);
		Singleton<ContextManager>.Instance.Push(new HomeSceneMainMenuContext());
	}


	//game State 
	void GameStart(object sender, System.EventArgs args){
		Debug.Log ("GameStart");
		// Init begins with ResetData, so a new GameStart also clears any fight still in progress.
		Init();
	}

	void GameEnd(object sender, System.EventArgs args){
		float realTime = Time.realtimeSinceStartup;
		// Play time is added in whole seconds; the fraction is dropped on each add. A win or a
		// death has added it already.
		if(!isFinishGame){GameData.Instance.profileData.GameTime += (int)(realTime - startTime);}
		// ResetData also stops coroutines, so a GameEnd during the player's entry delay keeps the
		// fight from starting.
		ResetData();
	}

	/// <summary>
	/// Tears down a fight: the player, tower, every spawned monster and each otherList entry are
	/// destroyed, archer platforms go back to the pool, and counters and rush bonuses are zeroed.
	/// Under Unity's == a destroyed object equals null, so entries already destroyed are skipped.
	/// </summary>
	void ResetData(){
		//monster and player Reference
		Character mainController = GameData.Instance.dataUnion.mainCharacter;
		if(mainController != null){
			Debug.Log("character");
			Destroy(mainController.gameObject);}
		if(tower != null){
			Debug.Log("tower");
			Destroy(tower.gameObject);}
		if(allMonsters != null){
			for(int i = 0;i < allMonsters.Count;i++){
				if(allMonsters[i] != null){Debug.Log("monster");Destroy(allMonsters[i].gameObject);}
			}
		}
		if(platforms != null){
			for(int i = 0;i < platforms.Count;i++){
				if(platforms[i] != null){Debug.Log ("monster");ResourceManager.Instance.ReturnObjectToPool(platforms[i]);}
			}
		}
		if(otherList != null){
			for(int i = 0;i < otherList.Count;i++){
				if(otherList[i] != null){Destroy(otherList[i].gameObject);}
			}
		}

		currWaveMonNum = 0;
		currWave = 0;
		currWaveIndex = 0;
		currKillNum = 0;
		isFinishGame = false;
		isStartGame= false;
		currMonsterPos = 0;
		currMonInterTime = 0;
		currSpecialMonInterTime = 0;
		currSpecialMonNum = 0;
		currKillSpecialNum = 0;
        // Halts CreatePlayer if it is still waiting, and the endless rush coroutines, which would
        // otherwise keep growing bonuses into the next fight.
        StopAllCoroutines();

		currSpecialIndex = 0;
		// Play time for the next fight is measured from here; a win, a death or GameEnd adds the
		// elapsed whole seconds.
		startTime = Time.realtimeSinceStartup;
		//rush
		currHealthAdditiveWave = 0;
		currAdditiveHealth = 0;
		additiveScale = 0;
		currAdditiveSpeed = 0;
		additiveSpeedScale = 0;
		currAdditiveCoin = 0;
		additiveCoinScale = 0;

	}

	//first Start this method to start the level gameplay
	private void Init() {
		ResetData();
		gameMode = GameData.Instance.gameMode ;
		// Arcade mode uses the stage keyed by 100 plus the entered stage; rush mode always uses
		// the stage keyed "1000".
		switch(GameData.Instance.gameMode){
			case GameMode.ArcadeMode:
				Debug.Log("currStage" + GameData.Instance.dataUnion.currEnterStage);
				stage = GameData.Instance.stageDataDictionary[string.Concat(100+GameData.Instance.dataUnion.currEnterStage)];
				break;
			case GameMode.RushMode:
				stage = GameData.Instance.stageDataDictionary["1000"];
				break;
		}
		// The first interval is drawn from the stage's min/max pair; CreatePlayer later fills the
		// timer to it so the first monster comes at once.
		monInterTime = Random.Range(stage.intervalPerWave[0],stage.intervalPerWave[1]);
		isCanSpawn = true;
		// currWaveIndex is zero after ResetData, so this is the first wave's size, counted down by
		// kills.
		currWaveSurplusNum = stage.monsterNumPerWave[currWaveIndex];
		nowMonsters = new List<Character>();
		middleMonster = new List<Character>();
		allMonsters = new List<Character>();
		platforms = new List<GameObject>();
		otherList = new List<GameObject>();
		tower = CreateTower();
		// The player arrives 1.1 s later and spawning starts 1.2 s after that.
		StartCoroutine(CreatePlayer(tower, 1.5f));
	}

	/// <summary>
	/// Called once the player is in place. The coroutines run in both modes, but only
	/// CreateOpponent in rush mode applies their bonuses. StartCoroutine runs each body up to its
	/// first yield, so every rate and scale is loaded from the stage before this returns.
	/// </summary>
	void GameFightStart(){
		// The rush growth of health, speed and coin, each with its own scaling.
		StartCoroutine("ControlMonsterHealth");
		StartCoroutine("ControlMonsterHealthAdditiveScale");
		StartCoroutine("ControlMonsterSpeed");
		StartCoroutine("ControlMonsterSpeedAdditiveScale");
		StartCoroutine("ControlMonsterCoin");
		StartCoroutine("ControlMonsterCoinAdditiveScale");

	}
	/// <summary>
	/// Set by CreatePlayer; together with isFinishGame it gates spawning in Update.
	/// </summary>
	private bool isStartGame;
	private int currWave;             //目前波数
	private  int totalWaveNum;         //总波数
	private int currWaveIndex;        //当前波数下一波的怪物类型
	private int currKillNum;          //当前击杀数
	private int currWaveMonNum;        //当前波数下已出怪物数
	private int currWaveSurplusNum;    //当前波数下剩余出怪
	private float currWaveDelay;        //当前波数到下一波延时性
	private bool isCanSpawn;           //是否能怪物层数
	/// <summary>
	/// Counts every opponent kill in both modes; it drives the boss pass check and the kill stats.
	/// </summary>
	private int currKillSpecialNum;    //at Rush击杀
	private int currMonsterPos;     //spawn position
	private float currMonInterTime;        //当前生产怪物间隔时间
	private float monInterTime;            //generate monster interval seconds
	private float currSpecialMonInterTime; //当前产生特殊怪物间隔事件
	private float currSpecialMonNum;       //当前波数下特殊怪物已生产数
	private int currSpecialIndex;       //当前特殊怪的index
	private bool isFinishGame;
	private StageData stage;
	private List<Character> nowMonsters;
	private List<Character> allMonsters;
	private List<GameObject> platforms;
	/// <summary>
	/// Every object in this list is destroyed by ResetData.
	/// </summary>
	public List<GameObject> otherList;
	private GameObject tower;
	private float startTime;
	private GameMode gameMode;
	void Update () {
		if (isFinishGame == false && isStartGame) {
			SpawnArcadeMonster ();
		} 
	}

	/// <summary>
	/// Runs each frame once the fight has started. A timer spawns one monster per random interval
	/// until the wave's count is reached; then it waits for the wave's surplus to reach zero and
	/// for delayTimePerWave to pass before it sets up the next wave. In arcade mode it stops once
	/// totalWaveNum waves have been cleared; e.g. with 3, waves 0, 1 and 2 spawn and then nothing
	/// more.
	/// </summary>
	void SpawnArcadeMonster(){
		if(currWave >= stage.totalWaveNum && gameMode == GameMode.ArcadeMode){
			return;
		}
		if (isCanSpawn == true) {           //let monster spawn
			currMonInterTime += Time.deltaTime;
			if (currMonInterTime >= monInterTime) {
				SpawnMonsterFromPool();
				currWaveMonNum ++;
				monInterTime = Random.Range(stage.intervalPerWave[0],stage.intervalPerWave[1]);
				currMonInterTime = 0;
			}
		}

		// Spawning for the wave ends at its count, but the delay only runs after kills bring
		// currWaveSurplusNum to zero.
		if (currWaveMonNum >= stage.monsterNumPerWave [currWaveIndex]) {  //when a wave monster if finish
			isCanSpawn = false;
			if (currWaveSurplusNum <= 0) {
				currWaveDelay += Time.deltaTime;       //a wave to the next wave delay 
				// CreatePlayer preloads currWaveDelay to the full delay, so the gap after the
				// first wave ends on the next frame; later gaps start from zero.
				if (currWaveDelay >= stage.delayTimePerWave) {
					currWaveDelay = 0;
					currWave ++;
					GameData.Instance.dataUnion.currSurplusWaveNum = stage.totalWaveNum - currWave;
					if(gameMode == GameMode.ArcadeMode){
						Singleton<XJEventManager>.Instance.PostNotification(XJEventType.NewWave,this);
					
					}
					currWaveIndex ++;
					// Wave sizes repeat: with two entries in monsterNumPerWave the index runs 0,
					// 1, 0, 1.
					currWaveIndex %= stage.monsterNumPerWave.Length;
						
					currWaveMonNum = 0;
					currWaveSurplusNum = stage.monsterNumPerWave [currWaveIndex];
					isCanSpawn = true;
					//at RushMode,monster increase hp every wave
					if(gameMode == GameMode.RushMode){
						// With additiveHealthWaveNum 3, the per-step health increment is
						// multiplied by the health scale at the 3rd, 6th and later wave changes.
						// This is on top of the timed scaling coroutine.
						currHealthAdditiveWave ++;
						if(currHealthAdditiveWave >= stage.additiveHealthWaveNum){
							currHealthAdditiveWave = 0;
							additiveHealth *= additiveScale;
						}
					}

					// Arcade adds one special monster at each of the first
					// specialMonsterAppearWave wave changes, and rush adds one at every wave
					// change, always on the ground lane.
					if((gameMode == GameMode.ArcadeMode && currSpecialIndex < stage.specialMonsterAppearWave) ||  gameMode == GameMode.RushMode){
						Debug.Log("spawn index");
						string specialId = stage.specialMonsterPoolConfig[Random.Range(0,stage.specialMonsterPoolConfig.Length)];
						CreateOpponent(specialId,new Vector3(6.5f,-3.34f,0),0,CharacterType.Opponent,true);
						currSpecialMonNum ++;
						currSpecialIndex ++;
					}
				}
			}
		} 
		
	}

	/// <summary>
	/// Indexes 0, 1 and 2 draw a random id from pools 1, 2 and 3; any other index yields an empty
	/// string. Int Random.Range excludes the upper bound, so each element can be drawn.
	/// </summary>
	public	string GetIdByPoolIndex(int index){
		string id = string.Empty;
		switch(index){
		case 0: id = stage.monsterPoolConfig1[Random.Range(0,stage.monsterPoolConfig1.Length)];break;
		case 1: id = stage.monsterPoolConfig2[Random.Range(0,stage.monsterPoolConfig2.Length)];break;
		case 2:	id = stage.monsterPoolConfig3[Random.Range(0,stage.monsterPoolConfig3.Length)];break;
		}
		return id;
	}

	/// <summary>
	/// Spawns one monster on the lane taken cyclically from monsterAppearPos, where 3 means a
	/// random lane 0..2. Lane 0 uses the upper spawn point and lane 2 the ground. Lane 1 places an
	/// archer with a platform, or a ground monster when the archer cap is reached or no free spot
	/// is found.
	/// </summary>
	void SpawnMonsterFromPool(){
		//generate monster
		int lane = stage.monsterAppearPos[currMonsterPos];
		if(lane == 3){
			lane = Random.Range(0,3);
		}
		string id = string.Empty;
		switch(lane){
		//top
		case 0:
			id = GetIdByPoolIndex(0);
			CreateOpponent(id,new Vector3(6.5f,1.8f,0),0,CharacterType.Opponent);
			break;
		//mid
		case 1:
			// Once the archer count reaches bowNum, the middle lane spawns a ground monster
			// instead.
			if(middleMonster.Count < GameData.Instance.gloabalConstantData.bowNum){
				//生成中间层监测点
				GloabalConstantData constantData = GameData.Instance.gloabalConstantData;
				Vector2 A = new Vector3(constantData.widthA,constantData.hightA);
				Vector2 B = new Vector3(constantData.widthB,constantData.hightB);
				Vector3 position = Vector3.zero;
				bool isFind = false;
				 // With no archers yet, the first random spot in the box is accepted unchecked.
				 if(middleMonster.Count == 0){
					position = new Vector3(Random.Range(A.x,B.x),Random.Range(A.y,B.y),0);
					isFind = true;
				}

				// The outer index is not used in the test, so with n archers up to 50·n spots are
				// drawn, each checked against all archers.
				for(int i = 0;i <middleMonster.Count;i ++){
					// Up to 50 random spots in the A..B box are tried per archer. A spot fails
					// if it lies within 1 unit horizontally and 1.73 vertically of any archer.
					for(int j = 0;j < 50;j ++){
						position = new Vector3(Random.Range(A.x,B.x),Random.Range(A.y,B.y),0);
						if(middleMonster.Exists(m => Mathf.Abs(position.x - m.transform.position.x) <= 1f && Mathf.Abs(position.y - m.transform.position.y) <= 1.73f)){
							Debug.Log ("find fail");
						} else {
							isFind = true;break;
						}
					}
					// The search stops at the first clear spot.
					if(isFind){break;}
				}
				 if(isFind){
					id = GetIdByPoolIndex(1);
					Character archer =  CreateOpponent(id,position, 0, CharacterType.Opponent);
					middleMonster.Add(archer);
					// The platform prefab number is the part after '_' in the scene name: a scene
					// named X_2 gives BowPlatform2 and a name without '_' gives BowPlatform0,
					// while a non-numeric part makes int.Parse throw.
					sceneName = GameData.Instance.stageDataDictionary[string.Concat(GameData.Instance.profileData.CurrStageProcess)].scene;
					string[] sceneNameParts = sceneName.Split('_');
					int platformIndex = 0;
					if(sceneNameParts.Length > 1){
						platformIndex = int.Parse(sceneNameParts[1]);
					}
					GameObject platform = ResourceManager.Instance.GetObjectFromPool("Prefab/Building/BowPlatform" + platformIndex,true,5);
					// The platform sits 0.2 below the archer and is kept in platforms so that
					// ResetData returns it to the pool.
					platform.transform.position = archer.transform.position + new Vector3(0f,-0.2f,0f);
					platform.GetComponent<DestroyController>().Init(archer.gameObject);
					platforms.Add(platform);
				} else {
					id = GetIdByPoolIndex(2);
					CreateOpponent(id,new Vector3(6.5f,-3.34f,0),0,CharacterType.Opponent);
				}
			} else {
				id = GetIdByPoolIndex(2);
				CreateOpponent(id,new Vector3(6.5f,-3.36f,0),0,CharacterType.Opponent);
			}
			break;
		//down
		case 2:
			id = GetIdByPoolIndex(2);
			CreateOpponent(id,new Vector3(6.5f,-3.34f,0),0,CharacterType.Opponent);
			break;
		case 3:
			break;
		}

		// The appear list wraps, so a list {0,1,2} yields top, middle, ground, top and so on.
		currMonsterPos ++;
		currMonsterPos %= stage.monsterAppearPos.Length;
	
	}
	/// <summary>
	/// Takes the tower for the profile's tower id from the pool, sets it at the fixed left ground
	/// spot and initialises it as a Tower with id "1".
	/// </summary>
	GameObject CreateTower(){
		GameObject towerObj = ResourceManager.Instance.GetObjectFromPool("Prefab/Character/Tower" + GameData.Instance.profileData.CurrTowerId,true,1);
		towerObj.transform.position = new Vector3(-5.24f,-3.32f,0);
		Character towerCharacter = towerObj.GetComponent<Character> ();
		towerCharacter.Initialize (CharacterType.Tower, "1");
		return towerObj;
	}

	/// <summary>
	/// Places the player 1.95 above the tower and stores it as the main character, which the death
	/// handler and the skills use. The spawn and wave timers are primed full so the first monster
	/// appears on the first spawning frame. Only after the second wait do spawning, FightStart and
	/// the rush coroutines begin.
	/// </summary>
	IEnumerator CreatePlayer (GameObject tower, float time){
		yield return new WaitForSeconds (1.1f);
		GameObject prefab = Resources.Load ("Prefab/Character/player") as GameObject;
		GameObject playerObject = Instantiate (prefab);
		playerObject.transform.position = tower.transform.position + new Vector3 (-0, 1.95F, 0);
		playerObject.transform.localScale = Vector3.one;
		Character character = playerObject.GetComponent<Character> ();
		character.Initialize (CharacterType.Player, "0");
		GameData.Instance.dataUnion.mainCharacter = character;
		currWaveDelay = stage.delayTimePerWave;
		currMonInterTime = monInterTime;
		yield return new WaitForSeconds(1.2f);
		isStartGame = true;
		Singleton<XJEventManager>.Instance.PostNotification(XJEventType.FightStart,this);
		GameFightStart ();
	}

	/// <summary>
	/// Loads the prefab named by the npc's modelAction, scales it by its magnification and
	/// initialises it with the given type and id. In rush mode it then adds the current health,
	/// speed and coin bonuses and refills health to the raised maximum.
	/// </summary>
	Character CreateOpponent(string characterId, Vector3 position, int layer = 0, CharacterType type = CharacterType.Opponent,bool isSpecial = false){
		GameObject prefab = Resources.Load ("Prefab/Character/opponent" + GameData.Instance.npcDataDictionary [characterId].modelAction) as GameObject;
		GameObject character = Instantiate (prefab);
		character.transform.position = position;
		character.transform.localScale = Vector3.one * GameData.Instance.npcDataDictionary[characterId].magnification;
		Character controller = character.GetComponent<Character> ();
		controller.Initialize (type, characterId);
		//at rush mode increase health speed and coin;
		if(gameMode == GameMode.RushMode){
			controller.MaxBlood += currAdditiveHealth;
			controller.Blood = controller.MaxBlood;
			controller.SetInitHealth(controller.Blood,controller.MaxBlood);
			controller.Speed += currAdditiveSpeed;
			Debug.Log(controller.Speed);
			// Clamp with the value as its own minimum only caps it: a bonus of 7 with a max of 5
			// becomes 5.
			currAdditiveCoin = Mathf.Clamp(currAdditiveCoin,currAdditiveCoin,stage.maxAdditiveCoin);
			controller.ProvideCoin += currAdditiveCoin;
		}
		// nowMonsters holds live targets for skills, and allMonsters keeps every spawn for cleanup
		// in ResetData.
		nowMonsters.Add (controller);
		allMonsters.Add (controller);
		return controller;
	}
	/// <summary>
	/// Only opponents count. The coin reward is cast to int, so its fraction is dropped: 2.9 gives
	/// 2.
	/// </summary>
	void MonsterKilled (object sender, System.EventArgs args){
		Character controller = (Character)sender;
		if (controller.CharacterType == CharacterType.Opponent) {
			GameData.Instance.profileData.Coin += (int)controller.ProvideCoin;
			if(nowMonsters.Contains(controller)){nowMonsters.Remove(controller);}
			if(middleMonster.Contains(controller)){middleMonster.Remove(controller);}

			currKillSpecialNum ++;
			//rush mode is killedSpecialMonsterNum
			GameData.Instance.dataUnion.currRushKillNum = currKillSpecialNum;
			string monsterType = controller.NpcData.modelAction;
			// Monsters with model 105, 106 or 107 add to currKillNum and do not count toward
			// clearing a wave; every other kill lowers the surplus.
			if(monsterType == "105" || monsterType == "106" || monsterType == "107"){
				currKillNum++;
			} else {
				currWaveSurplusNum--;
			}

			// Only boss stages are won here, once kills reach passCondition. isFinishGame blocks a
			// second win or a later loss and halts spawning.
			if(stage.stageType == StageType.Boss && currKillSpecialNum >= stage.passCondition && !isFinishGame){
				isFinishGame = true;
				GameData.Instance.dataUnion.isWin = true;
				GameData.Instance.dataUnion.mainCharacter.Attacks.Reset();
				GameData.Instance.profileData.KillMonsterNum += currKillSpecialNum;
				float realTime = Time.realtimeSinceStartup;
				GameData.Instance.profileData.GameTime += (int)(realTime - startTime);
				Singleton<XJEventManager>.Instance.PostNotification(XJEventType.FightEnd,this);
			}
		}
	}
	/// <summary>
	/// Only the player's death ends the fight as a loss, and only once. In rush mode RushKillCount
	/// keeps the best kill count and is raised only when beaten.
	/// </summary>
	void PlayerKilled(object sender, System.EventArgs args){
		Character character = (Character)sender;
		if (character.CharacterType == CharacterType.Player) {
			//game fail
			if(!isFinishGame){
				isFinishGame = true;
				GameData.Instance.dataUnion.isWin = false;
				GameData.Instance.dataUnion.mainCharacter.Attacks.Reset();
				GameData.Instance.profileData.DeadNum ++;
				GameData.Instance.profileData.KillMonsterNum += currKillSpecialNum;
				if(GameData.Instance.gameMode == GameMode.RushMode){
					if(currKillSpecialNum > GameData.Instance.profileData.RushKillCount){
						GameData.Instance.profileData.RushKillCount = currKillSpecialNum;
					}
					GameData.Instance.dataUnion.currRushKillNum = currKillSpecialNum;
				}

				float realTime = Time.realtimeSinceStartup;
				GameData.Instance.profileData.GameTime += (int)(realTime - startTime);
				Singleton<XJEventManager>.Instance.PostNotification(XJEventType.FightEnd,this);
			}
		}
	}
	//health Rush----------------
	float currAdditiveHealth;
	float additiveHealth;
	float healthIntervalTime;
	float additiveIntervalTime;
	float additiveScale;
	int currHealthAdditiveWave;
	/// <summary>
	/// Every healthIntervalTime seconds the current increment is added to the health bonus. The
	/// scaling coroutine and the wave code multiply that increment, so growth compounds: increment
	/// 10 with scale 1.5 gives additions of 10, 15 and 22.5 as each scaling lands between them.
	/// </summary>
	public IEnumerator ControlMonsterHealth (){
		healthIntervalTime = stage.healthIntervalTime;
		additiveHealth = stage.additiveHealth;
		while(true){
			yield return new WaitForSeconds(healthIntervalTime);
			currAdditiveHealth +=  additiveHealth;
		}
	}
	//time interval add health scale
	public IEnumerator ControlMonsterHealthAdditiveScale(){
		// The wave code reads additiveScale as well; the value is loaded when the coroutine
		// starts, before any wave can change.
		additiveIntervalTime = stage.additiveHealthIntervalTime;
		additiveScale = stage.additiveHealthScale;
		while(true){
		
			yield return new WaitForSeconds(additiveIntervalTime);
			additiveHealth *= additiveScale;
		}
	}

	//Speed Rush------------
	float currAdditiveSpeed;
	float additiveSpeed;
	float speedIntervalTime;
	float additiveSpeedIntervalTime;
	float additiveSpeedScale;
	/// <summary>
	/// Works like the health pair, but the speed total is capped at maxAdditiveSpeed with the same
	/// Clamp pattern.
	/// </summary>
	public IEnumerator ControlMonsterSpeed(){
		speedIntervalTime = stage.speedIntervalTime;
		additiveSpeed = stage.additiveSpeed;
		while(true){
			yield return new WaitForSeconds(speedIntervalTime);
			currAdditiveSpeed +=  additiveSpeed;
			currAdditiveSpeed =  Mathf.Clamp(currAdditiveSpeed,currAdditiveSpeed,stage.maxAdditiveSpeed);
		}
	}
	public IEnumerator ControlMonsterSpeedAdditiveScale(){
		additiveSpeedIntervalTime = stage.additiveSpeedIntervalTime;
		additiveSpeedScale = stage.additiveSpeedScale;
		while(true){
			yield return new WaitForSeconds(additiveSpeedIntervalTime);
			additiveSpeed *= additiveSpeedScale;
		}
	}
	//Coin Rush-----------------------------
	float currAdditiveCoin;
	float additiveCoin;
	float coinIntervalTime;
	float additiveCoinIntervalTime;
	float additiveCoinScale;
	/// <summary>
	/// The coin bonus grows the same way and is capped at maxAdditiveCoin; CreateOpponent caps it
	/// again before use.
	/// </summary>
	public IEnumerator ControlMonsterCoin(){
		coinIntervalTime = stage.coinIntervalTime;
		additiveCoin = stage.additiveCoin;
		while(true){
			yield return new WaitForSeconds(coinIntervalTime);
			currAdditiveCoin +=  additiveCoin;
			currAdditiveCoin = Mathf.Clamp(currAdditiveCoin,currAdditiveCoin,stage.maxAdditiveCoin);
		}
	}
	public IEnumerator ControlMonsterCoinAdditiveScale(){
		additiveCoinIntervalTime = stage.additiveCoinIntervalTime;
		additiveCoinScale = stage.additiveCoinScale;
		while(true){
			yield return new WaitForSeconds(additiveCoinIntervalTime);
			additiveCoin *= additiveCoinScale;
		}
	}

	//for Skill system,display skill add unreality effect;
	void ReleaseSkillEvent(object sender, System.EventArgs args){
		// Skills resolve on the main character; without one, the event does nothing.
		Character character = GameData.Instance.dataUnion.mainCharacter;
		if(character == null){return;}
		SkillAttackType type = GameData.Instance.dataUnion.currReleaseSkillType;
		// Skill data is keyed by 1001 plus the enum value, so value 2 gives "1003", and its
		// segments field names the buff. Both lookups run before the switch, so every type needs
		// entries, even Health.
		string strKey = string.Concat(1001 + (int)type) ;
		string binderBuffId = GameData.Instance.attackDataDictionary[strKey].segments;
		BuffData binderBuffData = GameData.Instance.buffDataDictionary[binderBuffId];
		switch (type){
			case SkillAttackType.Health:
			break;
			case SkillAttackType.Defense:
			character.OperateDefence(true);
			break;
			case SkillAttackType.AllKill:
			// AllKill targets every live monster with three arrows each, aimed from random
			// whole-degree angles in the sectors 0–120, 120–240 and 240–360.
			for(int i = 0 ;i < nowMonsters.Count;i ++){
				for(int j = 0;j < 3;j ++){
					//generate three arrows
					GameObject arrowObj = ResourceManager.Instance.GetObjectFromPool("Prefab/Weapon/AllSkillArrow",true,20);
					Rigidbody2D rb2D = arrowObj.GetComponent<Rigidbody2D>();
					Vector3 arrowPos = Vector3.right;
					arrowPos = Quaternion.Euler(0,0,Random.Range(120 * j,120 + 120 * j)) * arrowPos + nowMonsters[i].transform.position;
					// The start point is the direction of monster position plus offset, set 10
					// units from the world origin rather than from the monster.
					arrowObj.transform.position = arrowPos.normalized * 10;
					arrowObj.transform.rotation *= Quaternion.Euler(0,0,180);
					rb2D.rotation = Quaternion.FromToRotation(Vector3.up,-arrowObj.transform.position.normalized).eulerAngles.z;
					// Int Random.Range(-2,2) yields -2..1, so each arrow flies toward its monster
					// at 28 to 31.
					rb2D.velocity = (nowMonsters[i].transform.position - arrowObj.transform.position).normalized * (30 + Random.Range(-2,2));
				}
			

				// The buff is added at once, not on arrow hit, with the monster as both source and
				// target.
				AttackData data = new AttackData();
				data.attackType = AttackType.ContinuousAttack;
				Character ch = nowMonsters[i];
				BuffSystem.Instance.AddBuff(binderBuffData,ch,ch,data,ch.transform);
			}
			break;
		}
	}
}
