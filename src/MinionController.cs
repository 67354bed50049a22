/*
 * Drives one grid-based character in the game scene: Update calls GameProcess, which acts only in
 * the play or stage-clear game state, and MinionProcess then switches on _state to animate, turn
 * or slide the object toward v_toPos. A move ends once the object starts a frame within 0.2 units
 * of its target. At that point it either records its new grid cell or registers itself with
 * MinionArrayManager. Scene managers are found by name in Awake and kept in fields for later
 * calls. Objects stacked on top are kept in arrayAddMinions, and touching the head turns a waiting
 * survivor into a following tail segment.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Tapjoy;

public class MinionController : _ConstData {

	/// <summary>
	/// Selects the branch taken both by MinionProcess each frame and by OnTriggerEnter on contact;
	/// other scripts change it through SetMinionState.
	/// </summary>
	public MinionState		_state;

	protected Ray			ray;
	protected RaycastHit	hit;

	MinionArrayManager		_minionArrayManager;
	GameObject				objectMinionArrayManager;
	GameStateManager		g_GameStateMangerScript;
	MonsterArrayManager		g_MonsterArrayManagerScript;
	ArrayManager			g_ArrayManagerScript;
	ParticleManager			g_ParticleManagerScript;
	AudioManager			g_AudioManagerScript;
	AchievementManager		g_AchievementManagerScript;
	UIManagerGameScene		g_UIManagerScript;

	/// <summary>
	/// Marker objects found by name; their rotations are the targets that RotateDirection and
	/// SnakeTailRotateDirection turn toward.
	/// </summary>
	GameObject				v_Forward; // 정
	GameObject				v_Back; // 뒤
	GameObject				v_Right; // 오른
	GameObject				v_Left; // 왼

	int						n_MinionIndex;
	public int				n_MinionType;
	public float			f_MinionAttackPower;

	int						n_MovingCount;

	/// <summary>
	/// Cur holds the grid cell last reached and Target holds the cell being moved to. A finished
	/// RUN move copies Target into Cur.
	/// </summary>
	int						n_CurXPos = 0;
	int						n_CurYPos = 0;
	int						n_TargetXPos = 0;
	int						n_TargetYPos = 0;

	bool					b_isMoving = false;

	float					lerpTime = 0.0f;
	/// <summary>
	/// World-space endpoints used by CREATED_RUN and RUN moves; TAIL_CREATED_RUN overwrites v_toPos
	/// every frame from the tail array.
	/// </summary>
	Vector3					v_fromPos;
	Vector3					v_toPos;

	/// <summary>
	/// Slots for objects parented on top of this one, sized to 40 in InitThisData; a null entry
	/// marks a free slot.
	/// </summary>
	public GameObject[] 	arrayAddMinions;

	public float 			rotationSpeed = 4.04f;

	public GameObject		obj_BlackHole_01;
	public GameObject		obj_BlackHole_02;
	public GameObject		obj_BlackHole_03;
	public GameObject		obj_BlackHole_04;
	public GameObject		obj_BlackHole_05;

	bool					b_BlackHoleIsActive = false;

	MinionAniController		g_animScript;

	int						n_CurDirection;
	int						n_PreDirection;

	float 					f_distanceBetweenFromTo;
	float 					f_distanceBetweenFromToHalf;

	GameObject 				toDirObj;

	bool					b_FirstContectMonster;

	/// <summary>
	/// SetCurDirection increments the current count and SetPreDirection copies it, so a caller can
	/// compare the two to see whether a direction was set since the last snapshot.
	/// </summary>
	int 					n_CurInputCount = 0;
	int						n_PreInputCount = 0;

	float 					f_MonsterBodySize;

	/// <summary>
	/// Row in MinionArrayManager.a_SnakeTailArray for this tail segment; it stays -1 until
	/// OnTriggerEnter assigns it.
	/// </summary>
	int	 					n_TailIndex = -1;

	bool					b_GetSnakeTail;

	public GameObject[]		obj_Character;

	int     				n_BoomParticleNum;
	Vector3 				v_BoomParticlePos;

	public Shader 			normal_shader;
	public Shader 			color_shader;
	Renderer 				rend;

	Renderer 				rend_head;

	public GameObject 		obj_LockBox;
	public GameObject 		obj_LockPreminumBox;
	public GameObject 		obj_LockSeasonBox;
	public GameObject 		obj_Shadow;

	Transform				obj_HeadMinonTransform;

	Vector3 				fromPos;
	Vector3 				toPos;

	int 					n_TopDownlastIndex = 0;
	int             		n_HadArryIndex;
	int             		n_EndArryIndex;
	int             		n_UntilIndex;

	bool					b_IsSwipeDone = true;

	/// <summary>
	/// Degrees per second for Quaternion.RotateTowards: at 60 fps one frame turns at most about 8.3
	/// degrees, so a 90-degree turn takes about 11 frames.
	/// </summary>
	float					g_fRotationSpeed = 500.0f;

	float					f_MinionMoveSpeed = 2.0f;

	#region LIFE_CYCLE

	/// <summary>
	/// Lookups happen in Awake so the manager references are ready before the first Update reaches
	/// GameProcess, which needs g_GameStateMangerScript.
	/// </summary>
	void Awake()
	{
        InitState();
        InitThisData();
    }

    void Start()
    {
	}

	/// <summary>
	/// Each manager is found by its scene object name; if that object is missing, the field stays
	/// null.
	/// </summary>
	void InitState()
	{
		if(GameObject.Find("GameStateManager") != null)
		{
			g_GameStateMangerScript = GameObject.Find("GameStateManager").GetComponent<GameStateManager>();
		}

		if(GameObject.Find("UI_Manager_Script") != null)
		{
			g_UIManagerScript = GameObject.Find("UI_Manager_Script").GetComponent<UIManagerGameScene>();
		}

		if(GameObject.Find("ArrayManager") != null)
		{
			g_ArrayManagerScript = GameObject.Find("ArrayManager").GetComponent<ArrayManager>();
		}

		if(GameObject.Find("ParticleManager") != null)
		{
			g_ParticleManagerScript = GameObject.Find("ParticleManager").GetComponent<ParticleManager>();
		}

		if(GameObject.Find("MonsterArrayManager") != null)
		{
			g_MonsterArrayManagerScript = GameObject.Find("MonsterArrayManager").GetComponent<MonsterArrayManager>();
		}

		if(GameObject.Find("AudioManager") != null)
		{
			g_AudioManagerScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
		}

		if(GameObject.Find("AchievementManager") != null)
		{
			g_AchievementManagerScript = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();
		}

		// These markers are not checked for null; RotateDirection reads toDirObj.transform, so RUN
		// needs them in the scene.
		v_Forward = GameObject.Find("Direction_Forward");
		v_Back = GameObject.Find("Direction_Back");
		v_Right = GameObject.Find("Direction_Right");
		v_Left = GameObject.Find("Direction_Left");

	}

	/// <summary>
	/// Creates the 40-slot stack array and starts the logical facing as forward.
	/// </summary>
	void InitThisData()
	{
		GameObject objMinionArrayManager = GameObject.Find("MinionArrayManager");
		if(objMinionArrayManager != null)
		{
			_minionArrayManager = objMinionArrayManager.GetComponent<MinionArrayManager>();
		}

		this.arrayAddMinions = new GameObject[40];
  		this.n_CurDirection = MOVE_DIRECTION_FORWARD;
	}

	/// <summary>
	/// Walks the stack from the top slot down. Each stacked object is made kinematic with gravity
	/// off and released by type and index through EnableGameObject, then detached, and its slot is
	/// cleared. This runs every frame while _state is REMOVE; after the first pass every slot is
	/// null, so later passes do nothing.
	/// </summary>
	void InitStateData()
	{
		for(int i = this.arrayAddMinions.Length - 1 ; -1 < i ; i--)
		{
			if(this.arrayAddMinions[i] != null)
			{
				this.arrayAddMinions[i].GetComponent<Rigidbody>().useGravity = false;
				this.arrayAddMinions[i].GetComponent<Rigidbody>().isKinematic = true;
				EnableGameObject(this.arrayAddMinions[i].GetComponent<MinionController>().GetMinionType(), this.arrayAddMinions[i].GetComponent<MinionController>().GetArrayMinionIndex());
				this.arrayAddMinions[i].transform.parent 	= null;
				this.arrayAddMinions[i] = null;
			}
		}
	}

	void Update()
	{
		GameProcess();
	}

	/// <summary>
	/// Schedules UpdateSecond one second after the object is enabled.
	/// </summary>
	protected virtual void OnEnable()
	{		
		Invoke( "UpdateSecond", 1f );
	}

	#endregion
	#region GET_SET

	public void SetArrayMinionIndex(int index)
	{
		this.n_MinionIndex = index;
	}

	public int GetArrayMinionIndex()
	{
		return this.n_MinionIndex;
	}

	public void SetMinionType(int type)
	{
		this.n_MinionType = type;
	}

	/// <summary>
	/// Must run before any of the animation calls below, since all of them go through g_animScript.
	/// </summary>
	public void SetMinionAnimScript()
	{
		this.g_animScript = GetComponentInChildren<MinionAniController>();
	}

	public void SetVisibleSword(int minionType, bool isVisible, int itemArray)
	{
		this.g_animScript.SetSwrodActive(minionType, isVisible, itemArray); 
	}
	
	public void SetVisibleAccessry(bool state)
	{
		this.g_animScript.SetSubAccessoryState(state); 
	}
	
	public void SlashAniStart()
	{
		this.g_animScript.SlashAniStart(); 
	}

	public void ShotgunAniStart()
	{
		this.g_animScript.ShotgunAniStart(this.n_CurDirection); 
	}
	
	/// <summary>
	/// Row (Y) comes before column (X), matching the [row, column] indexing of the minion arrays.
	/// </summary>
	public void SetCurrentXYPos(int curYPos, int curXPos)
	{
		this.n_CurYPos 		= curYPos;
		this.n_CurXPos 		= curXPos;
	}

	public int GetCurXPos()
	{
		return this.n_CurXPos;
	}
	
	public int GetCurYPos()
	{
		return this.n_CurYPos;
	}
	
	public void SetTargetXYPos(int targetYPos, int targetXPos)
	{
		this.n_TargetYPos = targetYPos;
		this.n_TargetXPos = targetXPos;
	}

	/// <summary>
	/// GetXPos and GetYPos return the target cell; GetCurXPos and GetCurYPos return the cell last
	/// reached.
	/// </summary>
	public int GetXPos()
	{
		return this.n_TargetXPos;
	}
	
	public int GetYPos()
	{
		return this.n_TargetYPos;
	}

	/// <summary>
	/// Resets the logical direction to forward whatever yaw is applied, so the two agree only until
	/// the next SetCurDirection.
	/// </summary>
	public void SetInitDirection(float angle)
	{
		this.gameObject.transform.localEulerAngles = new Vector3(0, angle, 0);
		this.n_CurDirection = MOVE_DIRECTION_FORWARD;
	}

	public void SetInitRotation(float Xangle, float Yangle, float Zangle)
	{
		this.gameObject.transform.localEulerAngles = new Vector3(Xangle, Yangle, Zangle);
	}

	/// <summary>
	/// Every call counts as one input, even when the direction does not change.
	/// </summary>
	public void SetCurDirection(int direction)
	{
		this.n_CurDirection = direction;
		n_CurInputCount++;		
	}

	public void SetPreDirection()
	{
		this.n_PreDirection = this.n_CurDirection;
		n_PreInputCount = n_CurInputCount;
	}

	public int GetCurDirection()
	{
		return this.n_CurDirection;
	}

	public int GetPreDirection()
	{
		return this.n_PreDirection;
	}

	public int GetCurInputCount()
	{
		return this.n_CurInputCount;
	}

	public int GetPreInputCount()
	{
		return this.n_PreInputCount;
	}

	public void SetMinionIsMoving(bool moveState)
	{
		this.b_isMoving = moveState;
	}

	public bool GetIsMinionMoving()
	{
		return this.b_isMoving;
	}

	public void SetMinionIsSwipeDone(bool swipeState)
	{
		this.b_IsSwipeDone = swipeState;
	}
	
	public bool GetIsSwipeDone()
	{
		return this.b_IsSwipeDone;
	}

	public int GetMinionType()
	{
		return this.n_MinionType;
	}

	public void SetMinionState(MinionState state)
	{
		this._state = state;
	}

	public MinionState GetMinionState()
	{
		return this._state;
	}

	public void SetFromPos(Vector3 pos)
	{
		this.v_fromPos = pos;
	}
	
	public void SetToPos(Vector3 pos)
	{
		this.v_toPos = pos;
	}

	public void SetFirstContectMonster(bool state)
	{
		this.b_FirstContectMonster = state;
	}

	public bool GetFirstContectMonster()
	{
		return this.b_FirstContectMonster;
	}

	public void SetReadyGetSnakeTail(bool state)
	{
		this.b_GetSnakeTail = state;
	}

	public void SetSnakeTailIndex(int index)
	{
		this.n_TailIndex = index;
	}

	public int GetSnakeTailIndex()
	{
		return this.n_TailIndex;
	}
	#endregion
	#region CUR_GAME_STATE_PROCESS

	/// <summary>
	/// Minions move only in GAME_STATE_PLAY or GAME_STATE_STAGE_CLEAR. Types at or above
	/// TYPE_NOT_MOVE_OBJ never run MinionProcess.
	/// </summary>
	void GameProcess()
	{
		// In any other state nothing runs here, so a move pauses partway and later resumes from
		// the current position.
		switch(g_GameStateMangerScript.GetGameState())
		{
			case GAME_STATE_PLAY:
			case GAME_STATE_STAGE_CLEAR:
				if(this.n_MinionType < TYPE_NOT_MOVE_OBJ)
				{
					MinionProcess();
				}
				break;
		}
	}

	void UpdateSecond()
	{
        Invoke("UpdateSecond", 3);
	}

	public void SetHeadMinionTransform(Transform headMinion)
	{
		this.obj_HeadMinonTransform = headMinion;
	}

	/// <summary>
	/// LOCK and FLOORCLEAR re-send their animation state every frame; IDLE, TAIL_CREATED and DIE_ON
	/// leave the object untouched.
	/// </summary>
	void MinionProcess()
	{
		switch(_state)
		{
			case MinionState.IDLE:
				break;

			case MinionState.LOCK:
				SetMinionMotion(MinionState.LOCK);
				break;

			case MinionState.WAIT_FOR_HEAD:
				if(this.obj_HeadMinonTransform != null)
				{
					// A zero-duration DOTween look-at snaps the facing to the head on each frame,
					// so a waiting survivor keeps turning toward it.
					transform.DOLookAt(obj_HeadMinonTransform.position, 0f, AxisConstraint.None);
				}
				break;

			case MinionState.CREATED_RUN:
				// Moves only after a caller sets b_isMoving; MoveMinionFromTo clears the flag on
				// arrival, which stops this branch.
				if(this.b_isMoving)
				{
					SetMinionMotion(MinionState.RUN);
					this.MoveMinionFromTo(this.v_fromPos, this.v_toPos);
				}
				break;

			case MinionState.TAIL_CREATED:
				break;

			case MinionState.TAIL_CREATED_RUN:
				if(this.b_isMoving)
				{	
					// The target cell is read again from the tail array on every frame, so a
					// changed tail entry redirects the segment while it moves. n_TailIndex must be
					// a valid row.
					n_TargetYPos 	= _minionArrayManager.a_SnakeTailArray[n_TailIndex, 0];
					n_TargetXPos 	= _minionArrayManager.a_SnakeTailArray[n_TailIndex, 1];

					v_toPos = _minionArrayManager.arrayMinionsVectorPos[n_TargetYPos, n_TargetXPos];
					this.gameObject.transform.LookAt(v_toPos);

					this.MoveMinionFromTo(this.gameObject.transform.position, v_toPos);
				}
				break;

			case MinionState.RUN:
				// RUN ignores b_isMoving: it turns and steps toward v_toPos every frame, and after
				// arrival MoveTowards holds the object on the target.
				this.RotateDirection();
				this.MoveMinionFromTo(this.v_fromPos, this.v_toPos);
				break;

			case MinionState.REMOVE:
				// SetScaleUp puts stacked objects into this state.
				InitStateData();
				break;
			case MinionState.DIE_ON:
				break;

			case MinionState.FLOORCLEAR:
				SetMinionMotion(MinionState.FLOORCLEAR);
				break;
		}	
	}
	
	/// <summary>
	/// Steps by GameManager speed times deltaTime. The distance is measured before the step: at
	/// speed 2 and a 0.016 s frame the step is 0.032 units, and arrival fires on the first frame
	/// that starts within 0.2 units.
	/// </summary>
	void MoveMinionFromTo(Vector3 fromPos, Vector3 toPos)
	{
		f_distanceBetweenFromTo = Vector3.Distance( this.gameObject.transform.position, toPos);
		this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, toPos, Time.deltaTime * GameManager.Instance.F_MinionMoveSpeed);

		if(f_distanceBetweenFromTo <= 0.2f)
		{	
			SetMinionIsMoving(false);

			switch(this._state)
			{
				case MinionState.CREATED_RUN:
					this.gameObject.transform.position = toPos;
					// Snaps the last gap closed and registers the target cell in the grid, then
					// switches the animation to run; the logical state stays CREATED_RUN.
					this._minionArrayManager.SetMinionToArray(this, n_TargetYPos, n_TargetXPos);
					SetMinionMotion(MinionState.RUN);
					break;

				case MinionState.RUN:
					// Only the logical cell changes here; RUN has no snap, so the position keeps
					// closing on the target over the next frames.
					SetCurrentXYPos(n_TargetYPos, n_TargetXPos);
					break;

				case MinionState.TAIL_CREATED:
					break;

				case MinionState.TAIL_CREATED_RUN:
					this.gameObject.transform.position = toPos;
					this._minionArrayManager.SetMinionToArray(this, n_TargetYPos, n_TargetXPos);
					break;

			}
		}
	}

	/// <summary>
	/// Teleports to toPos and registers the target cell with no distance check.
	/// </summary>
	void MoveMinionForceFromTo(Vector3 fromPos, Vector3 toPos)
	{
		this.gameObject.transform.position = new Vector3(toPos.x, toPos.y, toPos.z);
		SetMinionIsMoving(false);
		this._minionArrayManager.SetMinionToArray(this, n_TargetYPos, n_TargetXPos);
	}

	public void SetCurDistanceFromTo(float distance)
	{
		f_distanceBetweenFromTo = distance;
	}

	public float GetCurDistanceFromTo()
	{
		return f_distanceBetweenFromTo;
	}

	/// <summary>
	/// Picks the marker for n_CurDirection and turns toward its rotation by at most
	/// g_fRotationSpeed times deltaTime degrees; an unknown direction keeps the previous toDirObj.
	/// </summary>
	void RotateDirection()
	{
		switch(this.n_CurDirection)
		{
			case MOVE_DIRECTION_FORWARD:
				toDirObj = v_Forward;
				break;

			case MOVE_DIRECTION_RIGHT:
				toDirObj = v_Right;
				break;

			case MOVE_DIRECTION_BACK:
				toDirObj = v_Back;
				break;

			case MOVE_DIRECTION_LEFT:
				toDirObj = v_Left;
				break;
		}

		this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, toDirObj.transform.rotation, g_fRotationSpeed * Time.deltaTime);
	}

	/// <summary>
	/// Uses the same turning rule as RotateDirection, but for a direction passed in.
	/// </summary>
	void SnakeTailRotateDirection(int direction)
	{
		switch(direction)
		{
			case MOVE_DIRECTION_FORWARD:
				toDirObj = v_Forward;
				break;

			case MOVE_DIRECTION_RIGHT:
				toDirObj = v_Right;
				break;

			case MOVE_DIRECTION_BACK:
				toDirObj = v_Back;
				break;

			case MOVE_DIRECTION_LEFT:
				toDirObj = v_Left;
				break;
		}

		this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, toDirObj.transform.rotation, g_fRotationSpeed * Time.deltaTime);
	}
	
	/// <summary>
	/// The animator receives the MinionState's integer value as its state.
	/// </summary>
	public void SetMinionMotion(MinionState motionState)
	{
		this.g_animScript.SetAniState((int)motionState);
	}

	public void SetMinionMotionSpeed(float speed)
	{
		this.g_animScript.SetAniMotionSpeed(speed);
	}

	/// <summary>
	/// The zero vector is skipped because LookRotation needs a non-zero direction.
	/// </summary>
	void RotateToDir(Vector3 dir)
	{
		if( dir != Vector3.zero )
		{
			this.gameObject.transform.rotation = Quaternion.RotateTowards(this.gameObject.transform.rotation, Quaternion.LookRotation(dir), g_fRotationSpeed * Time.deltaTime );
		}
	}

	#endregion
	#region ARRAY_PROCESS

	/// <summary>
	/// Only the first male zombie type releases a slot through RemoveGameObjMinion; the other
	/// listed types and any unlisted type do nothing.
	/// </summary>
	void EnableGameObject(int type, int index)
	{
		switch(type)
		{
			case MINION_TYPE_MONSTER_ZOMBIE_MALE_01:
				this._minionArrayManager.RemoveGameObjMinion(index);
				break;

			case MINION_TYPE_MONSTER_ZOMBIE_MALE_02:
				break;

			case MINION_TYPE_MONSTER_ZOMBIE_FEMALE_01:
				break;

			case MINION_TYPE_MONSTER_ZOMBIE_FEMALE_02:
				break;
		}
	}

	/// <summary>
	/// Fills the first null slot and parents the object here; if all 40 slots are taken, the object
	/// is neither stored nor parented.
	/// </summary>
	public void AddUpArrayMinion(GameObject MinionObj)
	{
		for(int i=0; i<arrayAddMinions.Length; i++)
		{
			if(this.arrayAddMinions[i] == null)
			{
				this.arrayAddMinions[i] = MinionObj;
				this.arrayAddMinions[i].transform.parent = transform;
				break;
			}
		}
	}

	/// <summary>
	/// Runs the same release pass as InitStateData. It returns true only if the stack was already
	/// empty on entry, so a caller polling it gets false while releasing and true on the next call.
	/// </summary>
	public bool RemoveAllDone()
	{
		bool isDone = true;

		for(int i = this.arrayAddMinions.Length - 1 ; -1 < i ; i--)
		{
			if(this.arrayAddMinions[i] != null)
			{
				isDone = false;
				this.arrayAddMinions[i].GetComponent<Rigidbody>().useGravity = false;
				this.arrayAddMinions[i].GetComponent<Rigidbody>().isKinematic = true;
				EnableGameObject(this.arrayAddMinions[i].GetComponent<MinionController>().GetMinionType(), this.arrayAddMinions[i].GetComponent<MinionController>().GetArrayMinionIndex());
				this.arrayAddMinions[i].transform.parent 	= null;
				this.arrayAddMinions[i] = null;
			}
		}

		return isDone;
	}

	/// <summary>
	/// Hands over one slot and clears it without unparenting the object; an index outside 0 to 39
	/// throws.
	/// </summary>
	public GameObject GetTopMinion(int index)
	{
		GameObject topMinion = this.arrayAddMinions[index];
		this.arrayAddMinions[index] = null;
		return topMinion;
	}

	/// <summary>
	/// Marks every stacked object REMOVE and sets this object's scale to 1 plus 0.1 per stacked
	/// object, so 3 stacked objects give 1.3. The scale is set outright, not added to the current
	/// one.
	/// </summary>
	public void SetScaleUp() // 꼬리 추가
	{
		int addedCount = 0;
		float scale = 1.0f;
	
		for(int i=0; i<arrayAddMinions.Length; i++)
		{
			if(this.arrayAddMinions[i] != null)
			{
				this.arrayAddMinions[i].GetComponent<MinionController>().SetMinionState(MinionState.REMOVE);
				addedCount++;
			}
		}

		scale = scale + (addedCount * 0.1f);

		this.gameObject.transform.localScale = new Vector3(scale, scale, scale);
	}

	public int GetCountUpMinions()
	{
		int count = 0;

		for(int i=0; i<arrayAddMinions.Length; i++)
		{
			if(this.arrayAddMinions[i] != null)
			{
				count++;
			}
		}

		return count;
	}

	/// <summary>
	/// Example: startIndex 4 and addIndex 3 give n_HadArryIndex 4, n_UntilIndex 5 and
	/// n_EndArryIndex 7.
	/// </summary>
	public void SetScanArrayIndex(int startIndex, int addIndex)
	{
		this.n_HadArryIndex 	= startIndex;
		this.n_UntilIndex 		= this.n_HadArryIndex + 1;
		this.n_EndArryIndex 	= startIndex + addIndex;
	}

	/// <summary>
	/// The value is returned by GetHeadMinionMoveSpeed; MoveMinionFromTo takes its step speed from
	/// GameManager.Instance.
	/// </summary>
	public void SetMinionMoveSpeed(float speed)
	{
		f_MinionMoveSpeed = speed;
	}

	public float GetHeadMinionMoveSpeed()
	{
		return f_MinionMoveSpeed;
	}

	#endregion
	#region TRIGGER_ENTER

	/// <summary>
	/// Only WAIT_FOR_HEAD reacts, and only when the other collider is tagged HeadMinion while this
	/// object is tagged Minion.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		switch(_state)
		{
			case MinionState.IDLE:
				break;

			case MinionState.WAIT_FOR_HEAD:
				if(other.gameObject.CompareTag("HeadMinion") && this.gameObject.CompareTag("Minion"))
				{
					g_ParticleManagerScript.SetBoomParticle(PARTICLE_SMOKE_PUFF, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + 0.2f , this.gameObject.transform.position.z), 1f, false, null, MOVE_DIRECTION_NULL);
					MinionSaveSound();
					SetMinionMotion(MinionState.TAIL_CREATED);
					// The animation shows TAIL_CREATED while the logical state is already
					// TAIL_CREATED_RUN; MotionRun switches the animation to run 0.85 s later.
					SetMinionState(MinionState.TAIL_CREATED_RUN);
					Invoke("MotionRun", 0.85f);

					// The segment takes the tail count minus one as its row: a count of 5 gives
					// row 4.
					SetSnakeTailIndex(_minionArrayManager.GetSnakeTailCount() - 1);

					g_UIManagerScript.DiscountVictim();

					// The lifetime rescue count is incremented and saved at once, then the new
					// total goes to the achievement check.
					GameManager.Instance.SaveData.SaveData_Save_Survivor_Count += 1;
					GameManager.Instance.Save();

					g_AchievementManagerScript.Achievement_Survivor_Count(GameManager.Instance.SaveData.SaveData_Save_Survivor_Count);
				}
				break;

			case MinionState.RUN:
				break;

			case MinionState.GAME_FAIL:
				break;
			case MinionState.REMOVE:
				break;
		}
	}

	void MinionSaveSound()
	{
		g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_TAKE_VICTIM);
		
		// The pickup effect always plays. The male voice follows for the five office-man types and
		// the female voice for the office-lady type; any other type gets no voice.
		if(this.n_MinionType == MINION_TYPE_SURVIVOR_OFFICEMAN_01 ||
			this.n_MinionType == MINION_TYPE_SURVIVOR_OFFICEMAN_02 ||
			this.n_MinionType == MINION_TYPE_SURVIVOR_OFFICEMAN_03 ||
			this.n_MinionType == MINION_TYPE_SURVIVOR_OFFICEMAN_04 ||
			this.n_MinionType == MINION_TYPE_SURVIVOR_OFFICEMAN_05 )
		{
			g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_VICTIM_MALE_SAVE);
		}
		else if(this.n_MinionType == MINION_TYPE_SURVIVOR_OFFICELADY_01)
		{
			g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_VICTIM_FEMALE_SAVE);
		}
	}
	
	void MotionRun()
	{
		SetMinionMotion(MinionState.RUN);
	}
	#endregion
	#region DAMAGE

	public void PlayerGetDamaged()
	{
		this._minionArrayManager.HeadMinionDie(MinionState.DIE_ON);
	}

	/// <summary>
	/// Swaps between the color and normal shader every 0.1 s, giving six color flashes over 11
	/// waits, about 1.1 s. It then re-enables the capsule collider only if play is still running.
	/// It flashes whatever renderer rend last pointed to.
	/// </summary>
	IEnumerator GetDamaged(int index)
	{
		rend.material.shader = color_shader;
		yield return new WaitForSeconds(.1f);

        rend.material.shader = normal_shader;
        yield return new WaitForSeconds(.1f);

		rend.material.shader = color_shader;
		yield return new WaitForSeconds(.1f);

        rend.material.shader = normal_shader;
        yield return new WaitForSeconds(.1f);

		rend.material.shader = color_shader;
		yield return new WaitForSeconds(.1f);

        rend.material.shader = normal_shader;
        yield return new WaitForSeconds(.1f);

		rend.material.shader = color_shader;
		yield return new WaitForSeconds(.1f);

        rend.material.shader = normal_shader;
        yield return new WaitForSeconds(.1f);

		rend.material.shader = color_shader;
		yield return new WaitForSeconds(.1f);

        rend.material.shader = normal_shader;
        yield return new WaitForSeconds(.1f);

		rend.material.shader = color_shader;
		yield return new WaitForSeconds(.1f);

        rend.material.shader = normal_shader;
		if(g_GameStateMangerScript.GetGameState() == GAME_STATE_PLAY)
		{
			gameObject.transform.GetComponent<CapsuleCollider>().enabled = true;
		}
		yield return null;
	}

	#endregion
	#region LOCK_BOX

	/// <summary>
	/// With 0, the normal box takes state and the premium box the opposite. With 1, the two swap
	/// and the season box is hidden. With 99, all three are hidden. Any other value changes
	/// nothing.
	/// </summary>
	public void CharacterLockBoxVisibleState(bool state, int preminum)
	{
		if(preminum == 0)
		{
			obj_LockBox.SetActive(state);
			
			if(this.obj_LockPreminumBox != null)
			{
				obj_LockPreminumBox.SetActive(!state);
			}
		}
		else if(preminum == 1)
		{
			obj_LockBox.SetActive(!state);
			
			if(this.obj_LockPreminumBox != null)
			{
				obj_LockPreminumBox.SetActive(state);
			}

			if(this.obj_LockSeasonBox != null)
			{
				obj_LockSeasonBox.SetActive(false);
			}
		}
		else if(preminum == 99)
		{
			if(this.obj_LockBox != null)
			{
				obj_LockBox.SetActive(false);
			}
			
			if(this.obj_LockPreminumBox != null)
			{
				obj_LockPreminumBox.SetActive(false);
			}

			if(this.obj_LockSeasonBox != null)
			{
				obj_LockSeasonBox.SetActive(false);
			}
		}
	}

	public void ShadowVisibleState(bool state)
	{
		this.obj_Shadow.SetActive(state);
	}

	/// <summary>
	/// Sets the layer on obj and then, depth first, on every descendant; a null root returns with
	/// no change.
	/// </summary>
	public void SetLayerRecursively( GameObject obj, int newLayer )
	{
		if( null == obj )
		{
			return;
		}
		
		obj.layer = newLayer;
		
		foreach( Transform child in obj.transform )
		{
			if( null == child ) {
				continue;
			}
			SetLayerRecursively( child.gameObject, newLayer );
		}
	}

	/// <summary>
	/// Puts the whole game back into play before resuming RUN for this minion.
	/// </summary>
	void SkillUseDoneToRun()
	{
		g_GameStateMangerScript.SetGameState(GAME_STATE_PLAY);
		this.SetMinionState(MinionState.RUN);
	}

	/// <summary>
	/// Points rend at each character's skinned mesh in turn, so after the loop rend holds the last
	/// one found; each entry's MinionAniController child also switches its accessories.
	/// </summary>
	public void LockCharacterChangeColor()
	{
		for(int i = 0 ; i < obj_Character.Length ; i++)
		{
			rend = obj_Character[i].transform.GetComponentInChildren<SkinnedMeshRenderer>();
			if(rend != null)
			{
				rend.material.shader = color_shader;
			}
			obj_Character[i].transform.GetComponentInChildren<MinionAniController>().LockChangeColorAccessory();
		}
	}

	/// <summary>
	/// Only the first active character is restored, and rend is left pointing at it, so GetDamaged
	/// flashes that character.
	/// </summary>
	public void UnlockCharacterChangeColor()
	{
		for(int i = 0 ; i < obj_Character.Length ; i++)
		{
			if(obj_Character[i].activeSelf)
			{
				rend = obj_Character[i].transform.GetComponentInChildren<SkinnedMeshRenderer>();
				if(rend != null)
				{
					rend.material.shader = normal_shader;
				}
				obj_Character[i].transform.GetComponentInChildren<MinionAniController>().UnlockChangeColorAccessory();
				break;
			}
		}
	}

	#endregion

	/// <summary>
	/// A scale of 1 to 5 picks the one black hole object to toggle; other values do nothing, so
	/// turning off a previous size needs its own call.
	/// </summary>
	public void SetActiveBlackHole(bool blackState, int scale)
	{
		if(scale == 1)
		{
			this.obj_BlackHole_01.SetActive(blackState);
		}
		else if(scale == 2)
		{
			this.obj_BlackHole_02.SetActive(blackState);
		}
		else if(scale == 3)
		{
			this.obj_BlackHole_03.SetActive(blackState);
		}
		else if(scale == 4)
		{
			this.obj_BlackHole_04.SetActive(blackState);
		}
		else if(scale == 5)
		{
			this.obj_BlackHole_05.SetActive(blackState);
		}
	}
}
