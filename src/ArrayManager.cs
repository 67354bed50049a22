/*
 * Reads a floor's settings and one stage's tile layout from JSON text assets under Resources, then
 * builds that stage as a grid. The grid is `g_ObjectTileArray`, a table of tile codes. For each
 * cell the code spawns a pooled tile prefab and hands the cell's contents (victims, zombies,
 * weapon items and the exit door) to the minion, monster and item managers. Awake allocates the
 * grids, and Start loads the data of the unlocked floor. SetFloorStageData shuffles the stage
 * order and builds the current stage. After the build, other code shares the same grid through the
 * query, claim and release methods below. The exit door's cell switches between a closed code and
 * an open code, with a tweened door rotation and a light to match.
 */
using UnityEngine;
using System;
using DG.Tweening;
using EZ_Pooling;
using UnityEngine.UI;
using SimpleJSON;

public class ArrayManager : _ConstData {
	public GameStateManager g_GameMangerScript;
	public MinionArrayManager g_MinionManagerScript;
	public MonsterArrayManager g_MonsterArrayManagerScript;
	public UIManagerGameScene g_UIManagerScript;
	public ItemManager g_ItemManagerScript;

	/// <summary>
	/// Last game state read from the game state manager; Update refreshes it every frame.
	/// </summary>
	private int t_nGameState = 0;

	/// <summary>
	/// Grid origin: cell [i, j] is placed at this object's position plus j on x and plus i on z,
	/// with y unchanged.
	/// </summary>
	public GameObject g_MinionCreatePos;
	/// <summary>
	/// Tile codes indexed [row, column], sized N_ArrayMinionYHight by N_ArrayMinionXWidth, holding
	/// both map codes from the stage JSON and any codes written later by checkTileArrayPos.
	/// </summary>
	public int[,] g_ObjectTileArray;
	/// <summary>
	/// Pooled tile transform spawned for each cell, or null where nothing was spawned;
	/// AllClearMapTile walks this to despawn.
	/// </summary>
	Transform[,] array_TilArray;
	private int n_MapTileCount;
	/// <summary>
	/// obj_MapTile_ExitDoor is moved onto the door cell, obj_ExitDoor is the part rotated by the
	/// open and close tweens, and obj_ExitLight is shown only while the door is open.
	/// </summary>
	public GameObject obj_MapTile_ExitDoor;
	public GameObject obj_ExitDoor;
	public GameObject obj_Exit;
	public GameObject obj_ExitLight;

	/// <summary>
	/// Indexed directly by tile code, so it needs a prefab at the index of every code spawned
	/// below, including MAP_TILE_FLOOR.
	/// </summary>
	public GameObject[] array_MapTile;

	/// <summary>
	/// Parse scratch state; mapData first holds the floor table and is then replaced by the stage
	/// layout.
	/// </summary>
	string jsonString;
	string floorDataString;
	string FloorNameString;
	string stageString;
	JSONNode mapData;

	int floor;
	/// <summary>
	/// Cell of the exit door recorded by SetExitDoorClose; both stay 0 until a door is placed.
	/// </summary>
	int n_ExitDoorPosY;
	int n_ExitDoorPosX;
	/// <summary>
	/// Stage numbers 1..n_FloorStagePlayCount in shuffled order; SetMapLevelAndData picks an entry
	/// by the stage counter.
	/// </summary>
	int[] array_FloorStage;
	int b_CurStageIndex;
	/// <summary>
	/// Sets the length of array_FloorStage at Awake; changing it afterwards does not resize the
	/// array.
	/// </summary>
	int n_FloorStagePlayCount = 3;

	/// <summary>
	/// Awake runs before Start, so the grids exist before Start loads floor data or any stage is
	/// built.
	/// </summary>
	private void Awake()
	{
		InitData();
	}

	/// <summary>
	/// Requires GameManager.Instance grid dimensions to be set already. It leaves every cell empty
	/// with no spawned tile, and turns the exit light off.
	/// </summary>
	void InitData()
	{
		array_FloorStage = new int[n_FloorStagePlayCount];
		g_ObjectTileArray = new int[GameManager.Instance.N_ArrayMinionYHight, GameManager.Instance.N_ArrayMinionXWidth];
		array_TilArray = new Transform[GameManager.Instance.N_ArrayMinionYHight, GameManager.Instance.N_ArrayMinionXWidth];
		for (int i = 0; i < GameManager.Instance.N_ArrayMinionYHight; i++) {
			for (int j = 0; j < GameManager.Instance.N_ArrayMinionXWidth; j++) {
				g_ObjectTileArray [i, j] = MAP_TILE_MINION_EMPTY;
				array_TilArray [i, j] = null;
			}
		}
		obj_ExitLight.SetActive (false);
	}

	/// <summary>
	/// Clears leftover minions first, then previews the player character, then loads the settings
	/// of the unlocked floor. No stage is built here.
	/// </summary>
	void Start()
	{
		g_MinionManagerScript.AllRemoveGameObjMinion();
		g_MinionManagerScript.PreviewPlayerCharacter();
		SetFloorData(GameManager.Instance.N_UnLockedFloorNum);
	}

	/// <summary>
	/// Moves the state from SELECT_STAGE_ING to SELECT_STAGE_END one frame after it is seen; the
	/// END state does nothing here.
	/// </summary>
	void Update()
	{
		t_nGameState = g_GameMangerScript.GetGameState();

		switch(t_nGameState)
		{
		case GAME_STATE_SELECT_STAGE_ING:
			{
				g_GameMangerScript.SetGameState(GAME_STATE_SELECT_STAGE_END);
				break;
			}
		case GAME_STATE_SELECT_STAGE_END:
			{
				
				break;
			}
		}
	}
		

	/// <summary>
	/// Loads floor settings, shuffles the stage order, builds the stage at the current stage
	/// counter, then passes the floor time limit to the UI.
	/// </summary>
	public void SetFloorStageData(int floor)
	{
		SetFloorData(floor);
		// Fills the array with 1, 2, 3 for the default count of three.
		for (int i = 0; i < array_FloorStage.Length; i++) {
			array_FloorStage [i] = i + 1;
		}

		// Swaps each slot with a random slot in [0, 3), since the integer Random.Range excludes
		// its maximum. The values stay a permutation of 1..3, for example {2, 3, 1}.
		for (int i = 0; i < array_FloorStage.Length; i++) {
			int rnd = UnityEngine.Random.Range(0,n_FloorStagePlayCount);
			int temp = array_FloorStage [i];
			array_FloorStage [i] = array_FloorStage[rnd];
			array_FloorStage [rnd] = temp;
		}

		// Builds N_Selected_Floor, not the floor argument. When the floor JSON loaded,
		// SetFloorData has reset the stage counter to 0, so the first shuffled stage is used.
		SetMapLevelAndData(GameManager.Instance.N_Selected_Floor, GameManager.Instance.N_Floor_Stage_Count);
		g_UIManagerScript.SetStageTime(GameManager.Instance.F_FloorLimitTime);
	}

	/// <summary>
	/// Floors are 1-based, so floor 1 reads entry 0 of the JSON array.
	/// </summary>
	void SetFloorData(int floor)
	{
		floorDataString = "StageJson/FloorDB";
		TextAsset jsonData = Resources.Load(floorDataString) as TextAsset;

		if(jsonData != null)
		{
			jsonString = jsonData.text;
			mapData = JSON.Parse(jsonString);			

			// limitTime, stageCount and sightLength come from the entry of the requested floor.
			GameManager.Instance.F_FloorLimitTime = mapData[floor-1] ["limitTime"].AsFloat;
			GameManager.Instance.N_Floor_Stage_Play_Count = mapData[floor-1] ["stageCount"].AsInt;
			GameManager.Instance.N_PlayerSightRange = mapData[floor-1] ["sightLength"].AsInt;
			// needKeyCount is read at index N_UnLockedFloorNum, which with 1-based floors is the
			// entry after the unlocked floor.
			GameManager.Instance.N_Next_Floor_Need_Key_Count = mapData[GameManager.Instance.N_UnLockedFloorNum] ["needKeyCount"].AsInt;
			// Restarts the stage counter so the next build uses the first shuffled stage.
			GameManager.Instance.N_Floor_Stage_Count = 0;
		}else{
			// With no floor asset, every floor setting and the stage counter fall back to zero.
			GameManager.Instance.N_Floor_Stage_Play_Count = 0;
			GameManager.Instance.N_Floor_Stage_Count = 0;
			GameManager.Instance.F_FloorLimitTime = 0;
			GameManager.Instance.N_Next_Floor_Need_Key_Count = 0;
			GameManager.Instance.N_PlayerSightRange = 0;
		}
	}

	/// <summary>
	/// stageNum indexes array_FloorStage, so it must lie in 0..n_FloorStagePlayCount-1. The stage
	/// drawn there selects the JSON layout to load.
	/// </summary>
	public void SetMapLevelAndData(int floor, int stageNum)
	{
		// Reset here and incremented once per victim tile created below.
		GameManager.Instance.N_VictimCount = 0;

		int rnd;

		int data_StageNum = array_FloorStage [stageNum];

		// Pads the floor to four digits and the stage number to two. Floor 3 with stage 2 gives
		// "StageJson/stage_000302", and floor 12 with stage 11 gives "StageJson/stage_001211".
		if(floor < 10)
		{
			if(data_StageNum < 10)
			{
				stageString = "StageJson/stage_000" + floor.ToString() + "0" + data_StageNum.ToString();
			}else{
				stageString = "StageJson/stage_000" + floor.ToString() + "" + data_StageNum.ToString();
			}
		}else if(floor >= 10 && floor < 100)
		{
			if(data_StageNum < 10)
			{
				stageString = "StageJson/stage_00" + floor.ToString() + "0" + data_StageNum.ToString();
			}else{
				stageString = "StageJson/stage_00" + floor.ToString() + "" + data_StageNum.ToString();
			}
		}else if(floor >= 100 && floor < 1000)
		{
			if(data_StageNum < 10)
			{
				stageString = "StageJson/stage_0" + floor.ToString() + "0" + data_StageNum.ToString();
			}else{
				stageString = "StageJson/stage_0" + floor.ToString() + "" + data_StageNum.ToString();
			}
		}else{
			if(data_StageNum < 10)
			{
				stageString = "StageJson/stage_" + floor.ToString() + "0" + data_StageNum.ToString();
			}else{
				stageString = "StageJson/stage_" + floor.ToString() + "" + data_StageNum.ToString();
			}
		}

		TextAsset jsonData = Resources.Load (stageString) as TextAsset;            

		// If the stage asset is missing, the grid keeps its earlier contents and the spawn pass
		// below runs on those.
		if (jsonData != null) {
			jsonString = jsonData.text;
			mapData = JSON.Parse (jsonString);
			int k = 0;
			// The layer data is a flat list of rows starting at the top. Rows fill from the
			// highest index down, so the first JSON row lands at the largest z. Cell [j, m] reads
			// entry (H-1-j)*W + m.
			for (int j = GameManager.Instance.N_ArrayMinionYHight - 1; j > -1; j--) 
			{
				for (int m = 0; m < GameManager.Instance.N_ArrayMinionXWidth; m++) 
				{
					g_ObjectTileArray [j, m] = mapData ["layers"] [0] ["data"] [k].AsInt;
					k++;
				}
			}
		}

		// Second pass over every cell: spawns the tile, then creates whatever the code places on
		// that cell.
		for (int i = 0; i < GameManager.Instance.N_ArrayMinionYHight; i++) {
			for (int j = 0; j < GameManager.Instance.N_ArrayMinionXWidth; j++) {
				// A cell already coded as force-closed door gets neither a tile nor an actor. A
				// door placed later in this same pass is not revisited, because the loop has
				// already moved past its cell.
				if (g_ObjectTileArray [i, j] != MAP_TILE_FORCECLOSE_EXITDOOR) {
					// Wall-range codes, blocks and the normal exit door take the structure branch.
					// A code that enters it but matches no case spawns nothing and leaves the cell
					// null.
					if (g_ObjectTileArray [i, j] >= MAP_TIME_WALL || g_ObjectTileArray [i, j] == MAP_TILE_BLOCK || g_ObjectTileArray [i, j] == MAP_TILE_NORMAL_EXITDOOR) {
						// Each case spawns the prefab whose array index equals its tile code, at
						// the cell's world position.
						switch (g_ObjectTileArray [i, j]) {
						case MAP_TILE_WALL_LEFT_FRONT_CORNER:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_LEFT_FRONT_CORNER].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_FRONT_NORMAL_01:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_FRONT_NORMAL_01].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_RIGHT_FRONT_CORNER:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_RIGHT_FRONT_CORNER].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_LEFT_NORMAL_01:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_LEFT_NORMAL_01].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_RIGHT_NORMAL_01:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_RIGHT_NORMAL_01].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_BLOCK:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_BLOCK].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_LEFT_BOTTOM_CORNER:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_LEFT_BOTTOM_CORNER].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_RIGHT_BOTTOM_CORNER:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_RIGHT_BOTTOM_CORNER].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_SQUARE_LEFT_UP:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_SQUARE_LEFT_UP].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_SQUARE_Right_UP:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_SQUARE_Right_UP].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_FRONT_WINDOW_RIGHT:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_FRONT_WINDOW_RIGHT].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_SQUARE_LEFT_DOWN:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_SQUARE_LEFT_DOWN].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_SQUARE_RIGHT_DOWN:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_SQUARE_RIGHT_DOWN].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_BARRIER_COUCH_1x1:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_BARRIER_COUCH_1x1].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_WALL_BOTTOM_NORMAL:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_WALL_BOTTOM_NORMAL].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_BARRIER_DESK_1x2_L:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_BARRIER_DESK_1x2_L].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_BARRIER_SCRAPS_1x1_01:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_BARRIER_SCRAPS_1x1_01].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						case MAP_TILE_BARRIER_SCRAPS_1x1_02:
							array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_BARRIER_SCRAPS_1x1_02].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
							break;
						}
					} else {
						// Every other code, empty included, gets a floor tile, so victims, zombies
						// and items stand on floor.
						array_TilArray [i, j] = EZ_PoolManager.Spawn(array_MapTile [MAP_TILE_FLOOR].transform, new Vector3 (g_MinionCreatePos.transform.position.x + j, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + i), Quaternion.identity);
					}
					// Runs for every cell not skipped above; codes with no case here, such as
					// walls, create nothing.
					switch (g_ObjectTileArray [i, j]) {
					case MAP_TILE_MINION_EMPTY:
						break;
					// Creates the office lady victim, facing 180 degrees.
					case MAP_TILE_VICTIM_OFFICE_LADY:
						{
							++GameManager.Instance.N_VictimCount;
							// Positions actors from the minion manager's origin, not from this
							// class's g_MinionCreatePos.
							Vector3 makePos = new Vector3(g_MinionManagerScript.g_MinionCreatePos.transform.position.x + j, g_MinionManagerScript.g_MinionCreatePos.transform.position.y, g_MinionManagerScript.g_MinionCreatePos.transform.position.z + i);

							g_MinionManagerScript.CreateVictim (MINION_TYPE_SURVIVOR_OFFICELADY_01, makePos, i, j, 180f);
							break;
						}
					case MAP_TILE_VICTIM_OFFICEMAN:
						{
							Vector3 makePos = new Vector3(g_MinionManagerScript.g_MinionCreatePos.transform.position.x + j, g_MinionManagerScript.g_MinionCreatePos.transform.position.y, g_MinionManagerScript.g_MinionCreatePos.transform.position.z + i);
							++GameManager.Instance.N_VictimCount;
							// Results 0 to 3 pick variants 05, 02, 03 and 04, and any other result
							// picks variant 01.
							rnd = g_MinionManagerScript.RandomRange(0, 8);
							if (rnd == 0) {
								g_MinionManagerScript.CreateVictim (MINION_TYPE_SURVIVOR_OFFICEMAN_05, makePos, i, j, 180f);
							} else if (rnd == 1) {
								g_MinionManagerScript.CreateVictim (MINION_TYPE_SURVIVOR_OFFICEMAN_02, makePos, i, j, 180f);
							} else if (rnd == 2) {
								g_MinionManagerScript.CreateVictim (MINION_TYPE_SURVIVOR_OFFICEMAN_03, makePos, i, j, 180f);
							} else if (rnd == 3) {
								g_MinionManagerScript.CreateVictim (MINION_TYPE_SURVIVOR_OFFICEMAN_04, makePos, i, j, 180f);
							} else {
								g_MinionManagerScript.CreateVictim (MINION_TYPE_SURVIVOR_OFFICEMAN_01, makePos, i, j, 180f);
							} 
							break;
						}
					case MAP_TILE_ZOMBIE_NORMAL:
						{
							Vector3 makePos = new Vector3(g_MinionManagerScript.g_MinionCreatePos.transform.position.x + j, g_MinionManagerScript.g_MinionCreatePos.transform.position.y, g_MinionManagerScript.g_MinionCreatePos.transform.position.z + i);

							// Gives 0 to 3, so values 0 and 1 (half the draws) make stand zombie
							// 01 and values 2 and 3 make stand zombie 02.
							rnd = UnityEngine.Random.Range(0,4);
							if(rnd < 2)
							{
							g_MonsterArrayManagerScript.CreateZombie (MONSTER_TYPE_STAND_ZOMBIE_01, makePos, i, j, MOVE_DIRECTION_BACK);
							}else{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_STAND_ZOMBIE_02, makePos, i, j, MOVE_DIRECTION_BACK);
							}
							break;
						}
					// The four half-zombie codes differ only in the starting direction passed to
					// CreateZombie.
					case MAP_TILE_ZOMBIE_HALF_LEFT:
					case MAP_TILE_ZOMBIE_HALF_FRONT:
					case MAP_TILE_ZOMBIE_HALF_RIGHT:
					case MAP_TILE_ZOMBIE_HALF_BACK:
						{
							Vector3 makePos = new Vector3 (g_MinionManagerScript.g_MinionCreatePos.transform.position.x + j, g_MinionManagerScript.g_MinionCreatePos.transform.position.y, g_MinionManagerScript.g_MinionCreatePos.transform.position.z + i);
							if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_HALF_LEFT)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_HALF_ZOMBIE, makePos, i, j, MOVE_DIRECTION_LEFT);
							}else if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_HALF_FRONT)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_HALF_ZOMBIE, makePos, i, j, MOVE_DIRECTION_FORWARD);
							}else if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_HALF_RIGHT)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_HALF_ZOMBIE, makePos, i, j, MOVE_DIRECTION_RIGHT);
							}else if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_HALF_BACK)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_HALF_ZOMBIE, makePos, i, j, MOVE_DIRECTION_BACK);
							}
							
							break;
						}
					// Same pattern as above: the code picks the gas zombie's facing.
					case MAP_TILE_ZOMBIE_GAS_CHEF_LEFT:
					case MAP_TILE_ZOMBIE_GAS_CHEF_FRONT:
					case MAP_TILE_ZOMBIE_GAS_CHEF_RIGHT:
					case MAP_TILE_ZOMBIE_GAS_CHEF_BACK:
						{
							Vector3 makePos = new Vector3 (g_MinionManagerScript.g_MinionCreatePos.transform.position.x + j, g_MinionManagerScript.g_MinionCreatePos.transform.position.y, g_MinionManagerScript.g_MinionCreatePos.transform.position.z + i);
							if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_GAS_CHEF_LEFT)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_GAS_ZOMBIE, makePos, i, j, MOVE_DIRECTION_LEFT);
							}else if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_GAS_CHEF_FRONT)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_GAS_ZOMBIE, makePos, i, j, MOVE_DIRECTION_FORWARD);
							}else if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_GAS_CHEF_RIGHT)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_GAS_ZOMBIE, makePos, i, j, MOVE_DIRECTION_RIGHT);
							}else if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_GAS_CHEF_BACK)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_GAS_ZOMBIE, makePos, i, j, MOVE_DIRECTION_BACK);
							}
							break;
						}																									
					// Same pattern for the blood zombie.
					case MAP_TILE_ZOMBIE_BLOOD_ATTACK_LEFT:
						case MAP_TILE_ZOMBIE_BLOOD_ATTACK_FRONT:
						case MAP_TILE_ZOMBIE_BLOOD_ATTACK_RIGHT:
						case MAP_TILE_ZOMBIE_BLOOD_ATTACK_BACK:
						{
							Vector3 makePos = new Vector3 (g_MinionManagerScript.g_MinionCreatePos.transform.position.x + j, g_MinionManagerScript.g_MinionCreatePos.transform.position.y, g_MinionManagerScript.g_MinionCreatePos.transform.position.z + i);
							if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_BLOOD_ATTACK_LEFT)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_BLOOD_ZOMBIE, makePos, i, j, MOVE_DIRECTION_LEFT);
							}else if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_BLOOD_ATTACK_FRONT)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_BLOOD_ZOMBIE, makePos, i, j, MOVE_DIRECTION_FORWARD);
							}else if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_BLOOD_ATTACK_RIGHT)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_BLOOD_ZOMBIE, makePos, i, j, MOVE_DIRECTION_RIGHT);
							}else if(g_ObjectTileArray[i, j] == MAP_TILE_ZOMBIE_BLOOD_ATTACK_BACK)
							{
								g_MonsterArrayManagerScript.CreateZombie(MONSTER_TYPE_BLOOD_ZOMBIE, makePos, i, j, MOVE_DIRECTION_BACK);
							}
							break;
						}
					// Hands the weapon item and its cell to the item manager.
					case MAP_TILE_WEAPONITEM:
						{
							Vector3 makePos = new Vector3(g_MinionManagerScript.g_MinionCreatePos.transform.position.x + j, g_MinionManagerScript.g_MinionCreatePos.transform.position.y, g_MinionManagerScript.g_MinionCreatePos.transform.position.z + i);
							g_ItemManagerScript.SetWeaponItem(makePos, i, j);
							break;
						}
					// Moves the door object here, rewrites the cell to the force-closed code and
					// plays the close tween. Only one door cell is remembered, so a later door
					// tile replaces an earlier one.
					case MAP_TILE_NORMAL_EXITDOOR:
						{
							SetExitDoorClose (i, j);
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Despawns every pooled tile and nulls its slot. It leaves tile codes and actors alone;
	/// AllRemoveTileArrayPos clears the codes.
	/// </summary>
	public void AllClearMapTile()
	{
		for (int i = 0; i < GameManager.Instance.N_ArrayMinionYHight; i++) {
			for (int j = 0; j < GameManager.Instance.N_ArrayMinionXWidth; j++) {
				if (array_TilArray [i, j] != null) { 
					EZ_PoolManager.Despawn (array_TilArray [i, j].transform);
					array_TilArray [i, j] = null;
				}
			}
		}
	}

	/// <summary>
	/// Records the door cell for ExitDoorOpen and ForceExitDoorClose, and moves the door object to
	/// the cell's world position.
	/// </summary>
	public void SetExitDoorClose(int posY, int posX)
	{
		n_ExitDoorPosY = posY;
		n_ExitDoorPosX = posX;
		obj_MapTile_ExitDoor.transform.position = new Vector3 (g_MinionCreatePos.transform.position.x + posX, g_MinionCreatePos.transform.position.y, g_MinionCreatePos.transform.position.z + posY);
		// The force-closed code stops the cell from counting as empty.
		g_ObjectTileArray [posY, posX] = MAP_TILE_FORCECLOSE_EXITDOOR;
		CloseExitDoor ();
	}

	/// <summary>
	/// Uses the stored cell, which is [0, 0] if no door has been placed, and marks it as the normal
	/// door code before the open tween.
	/// </summary>
	public void ExitDoorOpen()
	{
		g_ObjectTileArray [n_ExitDoorPosY, n_ExitDoorPosX] = MAP_TILE_NORMAL_EXITDOOR;
		OpenDoor ();
	}

	/// <summary>
	/// Restores the force-closed code at the stored door cell and plays the close tween.
	/// </summary>
	public void ForceExitDoorClose()
	{
		g_ObjectTileArray [n_ExitDoorPosY, n_ExitDoorPosX] = MAP_TILE_FORCECLOSE_EXITDOOR;
		CloseExitDoor ();
	}

	/// <summary>
	/// True only for the empty code. There is no bounds check, so coordinates outside the grid
	/// throw IndexOutOfRangeException.
	/// </summary>
	public bool IsTileBlankState(int yPos, int xPos)
	{
		if (g_ObjectTileArray [yPos, xPos] == MAP_TILE_MINION_EMPTY) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Claims a cell by writing the given type only when the cell is empty. It returns false and
	/// leaves the cell unchanged when the cell is occupied. The claim lasts until
	/// RemoveTileArrayPos releases it.
	/// </summary>
	public bool checkTileArrayPos(int yPos, int xPos, int type)
	{
		if (g_ObjectTileArray [yPos, xPos] == MAP_TILE_MINION_EMPTY) {
			g_ObjectTileArray [yPos, xPos] = type;
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Returns the raw code at the cell, which is either a map code or a code written by
	/// checkTileArrayPos.
	/// </summary>
	public int GetTileType(int yPos, int xPos)
	{
		return g_ObjectTileArray [yPos, xPos];
	}

	/// <summary>
	/// Empties the cell whatever it holds, walls and the door code included.
	/// </summary>
	public void RemoveTileArrayPos(int yPos, int xPos)
	{
		g_ObjectTileArray [yPos, xPos] = MAP_TILE_MINION_EMPTY;
	}

	/// <summary>
	/// Empties every code but despawns no tiles; pair it with AllClearMapTile to clear the map
	/// fully.
	/// </summary>
	public void AllRemoveTileArrayPos()
	{
		for (int i = 0; i < GameManager.Instance.N_ArrayMinionYHight; i++) {
			for (int j = 0; j < GameManager.Instance.N_ArrayMinionXWidth; j++) {
				g_ObjectTileArray [i, j] = MAP_TILE_MINION_EMPTY;
			}
		}
	}

	/// <summary>
	/// Shows the exit light and tweens the door's local z rotation to 90 degrees over one second.
	/// </summary>
	void OpenDoor()
	{
		obj_ExitLight.SetActive (true);
		obj_ExitDoor.transform.DOLocalRotate (new Vector3 (0f, 0f, 90f), 1f);
	}

	/// <summary>
	/// Hides the light and tweens the door back to 0 degrees over one second. It changes no tile
	/// code, so calling it directly leaves the door cell as it was.
	/// </summary>
	public void CloseExitDoor()
	{
		obj_ExitLight.SetActive (false);
		obj_ExitDoor.transform.DOLocalRotate (new Vector3 (0f, 0f, 0f), 1f);
	}
}
