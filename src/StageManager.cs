/*
 * Runs the stage-select screen. Three reused floor objects scroll vertically under touch to pick a
 * floor, an info panel describes the picked floor, and a character preview panel, an elevator and
 * key icons are shown when a floor is cleared. LeanTouch callbacks set drag and swipe flags.
 * OnSoloDrag moves the floors and changes GameManager.Instance.N_Selected_Floor and
 * n_SelectedFloorIndex at most once per gesture, and OnFingerUp then snaps the floors with
 * MoveDefaultPosElevator and refreshes the info panel. Each FloorController holds its floor's
 * number, which placement, renumbering and chain-lock display all read back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lean;
using DG.Tweening;

public class StageManager : _ConstData {
	/// <summary>
	/// Copied from GameStateManager at the start of every Update; the touch handlers compare
	/// against the value from the most recent Update.
	/// </summary>
	public int t_nGameState;
	public GameStateManager g_GameMangerScript;
	public UIManagerGameScene g_UIManagerScript;
	public AudioManager g_AudioManagerScript;
	public CameraManagerGameScene g_CameraManagerScript;
	public FloorNumberManager g_FloorNumberManagerScript;
	private Fading g_FadingScript;

	/// <summary>
	/// b_TitleMoveOut is raised by a tap. b_DoNotAgainTitleMoveIn latches once
	/// SetSelectStageDefault runs, so the title transition happens only once.
	/// </summary>
	private bool b_TitleMoveOut;
	private bool b_DoNotAgainTitleMoveIn;
	/// <summary>
	/// Swipe gate: cleared when a swipe is released and raised again 0.2 seconds later by
	/// ActiveAcceptSwipe.
	/// </summary>
	private bool b_AcceptSwipe;

	private float f_DefaultSpeed;

	private GameObject obj_SelectStageParent;
	public Camera MainCamera;

	/// <summary>
	/// World positions for the character panel, computed in SetPreviewCharacterPanel; panel moves
	/// before that call use zero vectors.
	/// </summary>
	private Vector3 v_Character_Panel_Move_In;
	private Vector3 v_Character_Panel_Move_Out;
	private Vector3 v_Character_Panel_Ad;
	public GameObject obj_SelectCharacterPanel;
	public GameObject obj_Character_New_Icon;

	public GameObject obj_Elevator;
	public GameObject obj_Elevator_Inside;
	public GameObject obj_Elevator_Survivor;
	public GameObject obj_Elevator_Exterior;

	public GameObject obj_Floor_Info;
	public GameObject obj_Floor_BlackPanel;
	public GameObject obj_Floor_GreenPanel;
	public GameObject obj_Floor_Rank_Panel;
	public TextMesh t_Need_Key_Count;
	public GameObject[] obj_Floor_State;
	public GameObject[] array_Floor;
	public GameObject[] array_Elevator_Light;
	/// <summary>
	/// One controller per floor, at the same index as array_Floor; the loops below index this by
	/// array_Floor.Length, so both arrays must hold three entries.
	/// </summary>
	private FloorController[] array_Floor_Controller;

	/// <summary>
	/// Index (0 to 2) into array_Floor of the floor that sits at the centre slot (local y 0). It
	/// wraps cyclically because floors are recycled as the user scrolls.
	/// </summary>
	private int n_SelectedFloorIndex = 0;
	private bool b_AcceptKeyInput;
	/// <summary>
	/// b_Drag is set by any drag frame that passes the gates. b_SwipeUp and b_SwipeDown record the
	/// direction of the first frame that crosses the threshold, and MoveDefaultPosElevator clears
	/// all three.
	/// </summary>
	private bool b_Drag;
	private bool b_SwipeUp;
	private bool b_SwipeDown;
	/// <summary>
	/// Set when a touch begins over GUI or when UI code calls TouchUI; it blocks dragging and
	/// snapping until the finger is lifted.
	/// </summary>
	private bool b_TouchUI;
	/// <summary>
	/// Vertical spacing between floors: half of 9% of screen height. For example, a 1920-pixel-tall
	/// screen gives 86.4.
	/// </summary>
	float f_ElevatorGap = 0f;

	private Transform[] ArrayRemoveFloorNum;
	/// <summary>
	/// Scratch buffer for SetFloorNum holding up to three decimal digits, most significant first.
	/// </summary>
	private int[] arrayFloorNum;

	public GameObject[] array_White_Key;
	public GameObject[] array_Black_Key;
	/// <summary>
	/// Key count shown during the clear sequence. It is seeded from the save in
	/// StartFloorClearSequence and grown by KeyIncreaseAni.
	/// </summary>
	int prevHadKeyCount = 0;

	Vector2 v_Touch_Down_Pos;
	Vector2 v_Touch_Up_Pos;
	bool b_IsCharacterNew;

	/// <summary>
	/// Scales drag pixels into local units per frame; f_FloorMoveDuration is the snap tween length,
	/// equal to the 0.2-second swipe lockout.
	/// </summary>
	float moveSensitivityY = 0.5f;
	float f_FloorMoveDuration = 0.2f;

	// Use this for initialization
	void Awake () {
		// InitState must run first because SetFloorPosInit uses array_Floor_Controller.
		InitState ();
		// Computed before SetFloorPosInit, which lays out floors in multiples of this gap.
		f_ElevatorGap = Screen.height * 0.09f * 0.5f;
		SetFloorPosInit ();
		TurnOnElevatorLight (false);
		b_IsCharacterNew = false;
	}


	/// <summary>
	/// Converts screen fractions to world points, using cameraOrthosize * 0.5 as the depth (or *
	/// 1.0 for the ad spot). For a 1080x1920 screen, move-in is screen (120.96, 172.8) and move-out
	/// is (-259.2, 172.8), which is off the left edge. The panel is then parked at the off-screen
	/// spot.
	/// </summary>
	public void SetPreviewCharacterPanel(float cameraOrthosize)
	{
		// move in pos
		v_Character_Panel_Move_In = MainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.16f * 0.7f, Screen.height * 0.09f * 1.0f, cameraOrthosize * 0.1f * 5));
		// move out pos 
		v_Character_Panel_Move_Out = MainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.16f * 1.5f * -1, Screen.height * 0.09f * 1.0f, cameraOrthosize * 0.1f * 5));
		// The ad placement sits further right and three times higher than the move-in spot.
		v_Character_Panel_Ad = MainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.16f * 1.3f, Screen.height * 0.09f * 3.0f, cameraOrthosize * 0.1f * 10));

		CharacterNewIconActive ();
		obj_SelectCharacterPanel.SetActive (true);
		// A zero-duration DOMove works as an immediate placement.
		obj_SelectCharacterPanel.transform.DOMove (v_Character_Panel_Move_Out, 0.0f);
	}

	/// <summary>
	/// Subscriptions to LeanTouch's static events; OnDisable removes each one, so a disabled or
	/// destroyed component stops receiving touches.
	/// </summary>
	protected virtual void OnEnable()
	{
		// Hook into the events we need
		LeanTouch.OnFingerDown += OnFingerDown;
		LeanTouch.OnSoloDrag += OnSoloDrag;
		LeanTouch.OnFingerTap += OnFingerTap;
		LeanTouch.OnFingerUp += OnFingerUp;
	}
	
	protected virtual void OnDisable()
	{
		// Unhook the events
		LeanTouch.OnFingerDown -= OnFingerDown;
		LeanTouch.OnSoloDrag -= OnSoloDrag;
		LeanTouch.OnFingerTap -= OnFingerTap;
		LeanTouch.OnFingerUp -= OnFingerUp;
	}

	public void OnFingerDown(LeanFinger finger)
	{
		// Was this finger pressed over a GUI element?
		if (finger.IsOverGui == true)
		{
			b_TouchUI = true;
		}
		// Stored for the distance test in OnFingerUp.
		v_Touch_Down_Pos = finger.ScreenPosition;
	}

	public void OnFingerTap(LeanFinger finger)
	{
		// Was this finger pressed over a GUI element?
		if (finger.IsOverGui == true)
		{
			b_TouchUI = true;
		}

		// The first tap anywhere, even over GUI, starts the title move-out; it cannot trigger
		// again once b_DoNotAgainTitleMoveIn is set.
		if (b_TitleMoveOut == false && b_DoNotAgainTitleMoveIn == false)
		{
			b_TitleMoveOut = true;
		}
	}

	public void OnFingerUp(LeanFinger finger)
	{
		v_Touch_Up_Pos = finger.ScreenPosition;
		// A release counts as a swipe only if the finger travelled more than 10 pixels since going
		// down; shorter releases are treated as taps.
		if (t_nGameState == GAME_STATE_SELECT_STAGE_START
		    && Vector2.Distance(v_Touch_Down_Pos, v_Touch_Up_Pos) > 10.0f)
		{
			if (b_AcceptSwipe == true && b_AcceptKeyInput == true && b_TouchUI == false)
			{
				// MoveDefaultPosElevator reads the drag flags before resetting them, and the info
				// panel then shows the new selection. ActiveAcceptSwipe is invoked by name, so
				// renaming it silently breaks the re-enable.
				MoveDefaultPosElevator();
				StartCoroutine(SwitchFloorInfo(GameManager.Instance.N_Selected_Floor));
				Invoke("ActiveAcceptSwipe", 0.2f);
				b_AcceptSwipe = false;
			}
		}
		else if (t_nGameState == GAME_STATE_HOME_PAUSE)
		{
			g_UIManagerScript.PushHomeBtnAndroid(false);
		}
		// Reset on every release so the next gesture starts without the GUI block.
		b_TouchUI = false;
	}

	void ActiveAcceptSwipe()
	{
		b_AcceptSwipe = true;
	}

	/// <summary>
	/// Together with b_AcceptSwipe and b_TouchUI, this gates both dragging and swipe release.
	/// </summary>
	public void KeyInputAcceptState(bool state)
	{
		b_AcceptKeyInput = state;
	}

	public void UnactiveFloorInfoPanel()
	{
		obj_Floor_Info.SetActive(false);
	}

	/// <summary>
	/// Lets UI buttons mark the current touch as GUI so its release does not snap floors.
	/// </summary>
	public void TouchUI()
	{
		b_TouchUI = true;
	}

	void OnSoloDrag(Vector2 pixels)
	{
		if (t_nGameState == GAME_STATE_SELECT_STAGE_START &&
		    b_AcceptSwipe == true &&
			b_AcceptKeyInput == true &&
		    b_TouchUI == false)
		{
			// Per-frame movement. For example, pixels.y 10 at deltaTime 1/60 gives 10 * 0.5 / 60 ≈
			// 0.083, which passes the 0.04 threshold. Smaller moves shift nothing but still set
			// b_Drag.
			float fMovePosY = pixels.y * moveSensitivityY * Time.deltaTime;

			// Dragging up lifts the floors, bringing the lower floor to the centre, so the
			// selection drops by one.
			if (fMovePosY >= 0.04f)
			{
				MoveUpFloor(fMovePosY);
				// Only the first qualifying frame of a gesture changes the selection; later frames
				// just keep moving the floors.
				if (b_SwipeUp == false && b_SwipeDown == false)
				{
					b_SwipeUp = true;
					// The selection never goes below floor 1, and at floor 1 the index stays put.
					if (GameManager.Instance.N_Selected_Floor > 1)
					{
						GameManager.Instance.N_Selected_Floor -= 1;
						// The index wraps from 0 to 2, following the recycled floor below.
						if (n_SelectedFloorIndex > 0)
						{
							n_SelectedFloorIndex = n_SelectedFloorIndex - 1;
						}
						else
						{
							n_SelectedFloorIndex = 2;
						}
					}
				}

				// Checked on every upward drag frame: coming back from the ad floor to the last
				// normal floor calls PlayBtnMoveOut(false).
				if (GameManager.Instance.N_Selected_Floor == GameManager.Instance.N_NoMoreFloorNum - 1)
				{
					g_UIManagerScript.PlayBtnMoveOut(false); 
				}
			}
			else if ( fMovePosY <= -0.04f)
			{
				MoveDownFloor(fMovePosY);
				if ( b_SwipeUp == false && b_SwipeDown == false)
				{
					b_SwipeDown = true;
					// The selection can go at most one floor past the last cleared one. For
					// example, with 4 cleared the limit is 5.
					if (GameManager.Instance.N_Selected_Floor < GameManager.Instance.N_ClearedFloorNum + 1)
					{
						GameManager.Instance.N_Selected_Floor += 1;
						// The index wraps from 2 to 0.
						if (n_SelectedFloorIndex < 2)
						{
							n_SelectedFloorIndex = n_SelectedFloorIndex + 1;
						}
						else
						{
							n_SelectedFloorIndex = 0;
						}
					}
				
					// Reaching N_NoMoreFloorNum or beyond calls PlayBtnMoveOut(true).
					if (GameManager.Instance.N_Selected_Floor >= GameManager.Instance.N_NoMoreFloorNum)
					{
						g_UIManagerScript.PlayBtnMoveOut(true);
					}
				}
			}
			b_Drag = true;
		}
	}



	void InitState()
	{
		// Requires a scene object named "GameManager" with a Fading component.
		g_FadingScript = GameObject.Find("GameManager").GetComponent<Fading>();
		if (GameObject.Find("StageParent") != null)
		{
			obj_SelectStageParent = GameObject.Find("StageParent");
		}

		ElevatorExteriorVisible(false);
		obj_Elevator_Inside.SetActive(false);
		obj_Elevator_Survivor.SetActive(false);
		obj_Floor_Info.SetActive(false);
	
		b_TitleMoveOut = false;
		b_DoNotAgainTitleMoveIn = false;
		b_AcceptSwipe = false;
		ArrayRemoveFloorNum = new Transform[5];
		arrayFloorNum = new int[3];
		array_Floor_Controller = new FloorController[3];
		for (int i = 0; i < array_Floor_Controller.Length ; i++)
		{
			array_Floor_Controller[i] = array_Floor[i].transform.GetComponent<FloorController>();
		}
	}

	/// <summary>
	/// Splits floorNum into decimal digits and spawns one digit object per digit under the floor's
	/// number parent, right-aligned. For 123 the digits are [1,2,3] with tempIndex 3, placed at
	/// x-0.84, x-0.42 and x. Digits are added, not replaced, so callers call RemoveFloorNum first.
	/// </summary>
	public void SetFloorNum(int index, int floorNum)
	{
		int tempIndex = 0;
		GameObject objParent = array_Floor_Controller[index].GetFloorNumParentObj();

		// Branches by magnitude; a floorNum of 0 takes the last branch and shows a single 0.
		if (floorNum / 100 > 0)
		{
			arrayFloorNum[tempIndex] = floorNum / 100;
			tempIndex ++;
			arrayFloorNum[tempIndex] = (floorNum % 100) / 10;
			tempIndex ++;
			arrayFloorNum[tempIndex] = floorNum % 10;
			tempIndex ++;
		}
		else if (floorNum / 100 <= 0 && floorNum / 10 > 0)
		{
			arrayFloorNum[tempIndex] = floorNum / 10;
			tempIndex ++;
			arrayFloorNum[tempIndex] = floorNum % 10;
			tempIndex ++;
		}
		else if (floorNum / 10 <= 0)
		{
			arrayFloorNum[tempIndex] = floorNum;
			tempIndex ++;
		}

		for (int i = 0; i < tempIndex ; i ++)
		{
			Vector3 tempCreatePos = (new Vector3(objParent.transform.position.x - 0.42f * (tempIndex - (i + 1)), objParent.transform.position.y, objParent.transform.position.z));
			switch(arrayFloorNum[i])
			{
			case 0 :
				g_FloorNumberManagerScript.CreateFloorNum(FLOOR_NUM_0, tempCreatePos, objParent);
				break;
			case 1 :
				g_FloorNumberManagerScript.CreateFloorNum(FLOOR_NUM_1, tempCreatePos, objParent);
				break;
			case 2 :
				g_FloorNumberManagerScript.CreateFloorNum(FLOOR_NUM_2, tempCreatePos, objParent);
				break;
			case 3 :
				g_FloorNumberManagerScript.CreateFloorNum(FLOOR_NUM_3, tempCreatePos, objParent);
				break;
			case 4 :
				g_FloorNumberManagerScript.CreateFloorNum(FLOOR_NUM_4, tempCreatePos, objParent);
				break;
			case 5 :
				g_FloorNumberManagerScript.CreateFloorNum(FLOOR_NUM_5, tempCreatePos, objParent);
				break;
			case 6 :
				g_FloorNumberManagerScript.CreateFloorNum(FLOOR_NUM_6, tempCreatePos, objParent);
				break;
			case 7 :
				g_FloorNumberManagerScript.CreateFloorNum(FLOOR_NUM_7, tempCreatePos, objParent);
				break;
			case 8 :
				g_FloorNumberManagerScript.CreateFloorNum(FLOOR_NUM_8, tempCreatePos, objParent);
				break;
			case 9 :
				g_FloorNumberManagerScript.CreateFloorNum(FLOOR_NUM_9, tempCreatePos, objParent);
				break;
			}
		}
	}

	public void RemoveFloorNum(int index)
	{
		array_Floor_Controller[index].FloorNumberRemoveAll();
	}
	

	/// <summary>
	/// Two layouts. With 0 or 1 unlocked floors, floors 1, 2 and 3 stack up from y 0, and floors
	/// above 1 show chains. Otherwise the unlocked floor is centred with its neighbours. For
	/// example, unlocked 5 puts floor 4 at -gap, 5 at 0 and 6 at +gap, and the selection becomes 5
	/// at index 1.
	/// </summary>
	public void SetFloorPosInit()
	{
		if (GameManager.Instance.N_UnLockedFloorNum == 0 ||
		    GameManager.Instance.N_UnLockedFloorNum == 1)
		{
			GameManager.Instance.N_Selected_Floor = 1;
			for (int i = 0; i < array_Floor.Length; i ++)
			{
				array_Floor[i].SetActive(true);
				RemoveFloorNum(i);
				array_Floor[i].transform.localPosition = new Vector3(0.83f, i * f_ElevatorGap, 0);
				array_Floor_Controller[i].SetFloorArrayIndex(i);
				array_Floor_Controller[i].SetFloorNum(GameManager.Instance.N_Selected_Floor + i);
				SetFloorNum(i, GameManager.Instance.N_Selected_Floor + i);
				// Only this fresh layout sets the chain lockers here; the centred layout leaves
				// them as they were.
				if (i > 0)
				{
					array_Floor_Controller[i].SetVisibleChaindLocker(true);
				}
			}
			b_Drag = false;
			b_SwipeUp = false;
			b_SwipeDown = false;
			b_TouchUI = false;
			KeyInputAcceptState(true);
		}
		else
		{
			n_SelectedFloorIndex = 1;
			GameManager.Instance.N_Selected_Floor = GameManager.Instance.N_UnLockedFloorNum;

			for (int i = 0; i < array_Floor.Length; i ++)
			{
				array_Floor[i].SetActive(true);
				RemoveFloorNum(i);
				array_Floor[i].transform.localPosition = new Vector3(0.83f, f_ElevatorGap * -1 + i * f_ElevatorGap, 0);
				array_Floor_Controller[i].SetFloorArrayIndex(i);
				array_Floor_Controller[i].SetFloorNum(GameManager.Instance.N_UnLockedFloorNum + (i - 1));
				SetFloorNum(i, GameManager.Instance.N_UnLockedFloorNum + (i - 1));
			}
			
			b_Drag = false;
			b_SwipeUp = false;
			b_SwipeDown = false;
			b_TouchUI = false;
			KeyInputAcceptState(true);
		}

		// Parks the elevator at local y -3.5 instantly.
		ElevatorSetDefaultPos();
	}

	/// <summary>
	/// Same two layouts as SetFloorPosInit, but the centred one is built around the current
	/// N_Selected_Floor instead of the unlocked floor. The fresh layout is used only when both the
	/// unlocked count and the selection are at most 1.
	/// </summary>
	public void SetFloorPosDefault()
	{
		if ((GameManager.Instance.N_UnLockedFloorNum == 0 ||
			GameManager.Instance.N_UnLockedFloorNum == 1) &&
			GameManager.Instance.N_Selected_Floor <= 1)
		{
			GameManager.Instance.N_Selected_Floor = 1;
			for (int i = 0; i < array_Floor.Length; i ++)
			{
				array_Floor[i].SetActive(true);
				RemoveFloorNum(i);
				array_Floor[i].transform.localPosition = new Vector3(0.83f, i * f_ElevatorGap, 0);
				array_Floor_Controller[i].SetFloorArrayIndex(i);
				array_Floor_Controller[i].SetFloorNum(GameManager.Instance.N_Selected_Floor + i);
				SetFloorNum(i, GameManager.Instance.N_Selected_Floor + i);
			}
		}
		else
		{
			n_SelectedFloorIndex = 1;
			for (int i = 0; i < array_Floor.Length; i ++)
			{
				array_Floor[i].SetActive(true);
				RemoveFloorNum(i);
				array_Floor[i].transform.localPosition = new Vector3(0.83f, f_ElevatorGap * -1 + i * f_ElevatorGap, 0);
				array_Floor_Controller[i].SetFloorArrayIndex(i);
				array_Floor_Controller[i].SetFloorNum(GameManager.Instance.N_Selected_Floor + (i - 1));	
				SetFloorNum(i, GameManager.Instance.N_Selected_Floor + (i - 1));
			}
		}
		b_Drag = false;
		b_SwipeUp = false;
		b_SwipeDown = false;
		b_TouchUI = false;
		KeyInputAcceptState(true);
		ElevatorSetDefaultPos();
	}

	public void ElevatorSetDefaultPos()
	{
		obj_Elevator.transform.DOLocalMoveY(-3.5f, 0.0f);
	}

	/// <summary>
	/// No range check; the value is later used as an index into array_Floor_Controller, so it must
	/// be 0 to 2.
	/// </summary>
	public void SetelectedFloorIndex(int index)
	{
		n_SelectedFloorIndex = index;
	}

	void Update () {
		t_nGameState = g_GameMangerScript.GetGameState();
		GameProcess();
	}

	void GameProcess()
	{
		// Title Move Out. Game Scene Start
		if (t_nGameState == GAME_STATE_SELECT_STAGE_START &&
		    b_TitleMoveOut == true && b_DoNotAgainTitleMoveIn == false)
		{
			g_UIManagerScript.GameTitleMove(false);
			// Set Default Character Panel
			if (GameManager.Instance.SaveData.SaveData_HasNickName == true)
			{
				SetSelectStageDefault();
			}
		}
	}

	/// <summary>
	/// Brings in the intro buttons, the character panel over 1 second and the floor info for the
	/// unlocked floor, enables swiping, and fades out the camera blur.
	/// </summary>
	public void SetSelectStageDefault()
	{
		g_UIManagerScript.IntroBtnsMoveIn();
		g_UIManagerScript.SetAdFreeKeyBtnIn(0.5f);
		b_DoNotAgainTitleMoveIn = true;
		BackPanelMoveInto(1);
		b_AcceptSwipe = true;
		obj_Floor_Info.SetActive(true);
		SetFloorInfo(GameManager.Instance.N_UnLockedFloorNum);
		obj_Floor_Info.transform.DOLocalMoveX(10.44f, 0.5f);
		StartCoroutine(BlurClearStart(0.5f));
	}

	/// <summary>
	/// Blur strength starts at 5 and drops by range each frame. With 0.5 it goes 4.5, 4.0, … 0.0,
	/// then -0.5 switches the blur off. Range must be positive or the loop never ends.
	/// </summary>
	private IEnumerator BlurClearStart(float range)
	{
		float rangeTemp = 5;
		while (true)
		{
			rangeTemp = rangeTemp - range;
			g_CameraManagerScript.SetBlurEffect(true, rangeTemp, 2);
			if (rangeTemp < 0)
			{
				g_CameraManagerScript.SetBlurEffect(false, 0, 0);
				break;
			}
			yield return null;
		}
	}

	void MoveUpFloor(float movePosY)
	{
		for (int i = 0; i < array_Floor.Length; i++)
		{
			array_Floor[i].transform.localPosition += new Vector3(0, movePosY ,0);
		}
	}

	void MoveDownFloor(float movePosY)
	{
		for (int i = 0; i < array_Floor.Length; i++)
		{
			array_Floor[i].transform.localPosition += new Vector3(0, movePosY , 0);
		}
	}

	/// <summary>
	/// Snaps floors after a swipe. At floor 1, each floor goes to (number - 1) * gap. Otherwise the
	/// centred floor goes to 0, its upper neighbour to +gap, and the third floor is teleported to y
	/// -15, renumbered to selected - 1 and tweened to -gap. For example, with 4, 5, 6 centred on 5,
	/// swiping up makes the floor-6 object floor 3.
	/// </summary>
	void MoveDefaultPosElevator()
	{
		if (b_Drag)
		{
			if (GameManager.Instance.N_Selected_Floor == 1 || GameManager.Instance.N_Selected_Floor == 0)
			{
				g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_FLOOR_MOVE);
				for (int i = 0; i < array_Floor.Length; i++)
				{
					array_Floor[i].transform.DOLocalMoveY ((array_Floor_Controller[i].GetFloorNum() - 1) * f_ElevatorGap, f_FloorMoveDuration);
					SetVisibleChaindLock(i , array_Floor_Controller[i].GetFloorNum());
				}
			}
			else if (GameManager.Instance.N_Selected_Floor > 1)
			{
				// Swipe Up
				if (b_SwipeUp)
				{
					g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_FLOOR_MOVE);
					for (int i = 0; i < array_Floor.Length; i++)
					{
						if (i != n_SelectedFloorIndex)
						{
							if (array_Floor_Controller[i].GetFloorNum() == array_Floor_Controller[n_SelectedFloorIndex].GetFloorNum() + 1)
							{
								array_Floor[i].transform.DOLocalMoveY(f_ElevatorGap * -1 + (2 * f_ElevatorGap), f_FloorMoveDuration);
							}
							else
							{
								array_Floor[i].transform.localPosition = new Vector3(array_Floor[i].transform.localPosition.x , -15 , array_Floor[i].transform.localPosition.z);
								RemoveFloorNum(i);
								SetFloorNum(i,array_Floor_Controller[n_SelectedFloorIndex].GetFloorNum() - 1);
								array_Floor_Controller[i].SetFloorNum(array_Floor_Controller[n_SelectedFloorIndex].GetFloorNum() - 1);
								array_Floor[i].transform.DOLocalMoveY(f_ElevatorGap * -1, f_FloorMoveDuration);
							}
						}
						else
						{
							array_Floor[i].transform.DOLocalMoveY(f_ElevatorGap * -1 + (1 * f_ElevatorGap), f_FloorMoveDuration);
						}
						SetVisibleChaindLock(i, array_Floor_Controller[i].GetFloorNum());
					}
				}
				// Swipe Down
				else if (b_SwipeDown)
				{
					g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_FLOOR_MOVE);
					for (int i = 0; i < array_Floor.Length; i++)
					{
						if (i != n_SelectedFloorIndex)
						{
							if (array_Floor_Controller[i].GetFloorNum() == array_Floor_Controller[n_SelectedFloorIndex].GetFloorNum() - 1)
							{
								array_Floor[i].transform.DOLocalMoveY(f_ElevatorGap * -1, f_FloorMoveDuration);
							}
							else
							{
								array_Floor[i].transform.localPosition = new Vector3(array_Floor[i].transform.localPosition.x , 15 , array_Floor[i].transform.localPosition.z);
								RemoveFloorNum(i);
								SetFloorNum(i,array_Floor_Controller[n_SelectedFloorIndex].GetFloorNum() + 1);
								array_Floor_Controller[i].SetFloorNum(array_Floor_Controller[n_SelectedFloorIndex].GetFloorNum() + 1);
								array_Floor[i].transform.DOLocalMoveY(f_ElevatorGap * -1 + (2 * f_ElevatorGap), f_FloorMoveDuration);
							}
						}
						else
						{
							array_Floor[i].transform.DOLocalMoveY(f_ElevatorGap * -1 + (1 * f_ElevatorGap), f_FloorMoveDuration);
						}
						SetVisibleChaindLock(i, array_Floor_Controller[i].GetFloorNum());
					}
				}
			}
		}
		// Cleared on every path so the next gesture can choose a direction afresh.
		b_Drag = false;
		b_SwipeUp = false;
		b_SwipeDown = false;
	}

	void ChainLockDefault()
	{
		for (int i = 0; i < array_Floor.Length; i++)
		{
			SetVisibleChaindLock(i , array_Floor_Controller[i].GetFloorNum());
		}
	}

	/// <summary>
	/// Shows the chain on any floor numbered above N_UnLockedFloorNum. For example, with 5
	/// unlocked, floor 6 is chained and floor 5 is not.
	/// </summary>
	void SetVisibleChaindLock(int arrayIndex, int floorNum)
	{
		if (floorNum > GameManager.Instance.N_UnLockedFloorNum)
		{
			array_Floor_Controller[arrayIndex].SetVisibleChaindLocker(true);
		}
		else
		{
			array_Floor_Controller[arrayIndex].SetVisibleChaindLocker(false);
		}
	}
	
	public void TopFloorChainLockAppear()
	{
		// Array index 2, which both initial layouts place at the top.
		array_Floor_Controller[2].SetVisibleChaindLocker(true);
	}

	public void SetChaindUnlockAppear()
	{
		for (int i = 0; i < array_Floor.Length; i++)
		{
			array_Floor_Controller[i].SetVisibleChaindLocker(false);
			array_Floor_Controller[i].SetChaindUnLock(true);
		}
	}

	public void SetChaindUnlockDisappear()
	{
		for (int i = 0; i < array_Floor.Length; i++)
		{
			array_Floor_Controller[i].SetChaindUnLock(false);
		}
	}

	/// <summary>
	/// Slides the info panel to x 17 in 0.1 seconds, swaps its contents while it is off-screen,
	/// then slides it back to 10.44.
	/// </summary>
	private IEnumerator SwitchFloorInfo(int selectedFloor)
	{
		obj_Floor_Info.transform.DOLocalMoveX(17, 0.1f);
		yield return new WaitForSeconds(0.1f);
		SetFloorInfo(selectedFloor);
		obj_Floor_Info.transform.DOLocalMoveX(10.44f, 0.1f);
	}

	/// <summary>
	/// Chooses one obj_Floor_State entry. Index 2 is a cleared floor with its reward keys, 1 is the
	/// unlocked but uncleared floor, 0 is a floor not yet reached, showing the keys needed, and 3
	/// is any floor at or above N_NoMoreFloorNum. For example, with 4 cleared, 5 unlocked and 20 as
	/// N_NoMoreFloorNum, floors 3, 5, 6 and 20 get 2, 1, 0 and 3.
	/// </summary>
	public void SetFloorInfo(int selectFloor)
	{
		obj_Floor_Info.SetActive(true);

		// Selected floor is Normal Floor
		if (selectFloor < GameManager.Instance.N_NoMoreFloorNum)
		{
			// Cleared Floor
			if ( selectFloor <= GameManager.Instance.N_ClearedFloorNum)
			{
				obj_Floor_BlackPanel.SetActive(false);
				obj_Floor_GreenPanel.SetActive(true);
				FloorRankPanelActive(true);
				for (int i = 0; i < obj_Floor_State.Length; i ++)
				{
					if ( i == 2 )
					{
						obj_Floor_State[i].SetActive(true);
						SetRewardKeyCount(selectFloor);
					}
					else
					{
						obj_Floor_State[i].SetActive(false);
					}
				}
			}

			// The floor you serve
			else if (selectFloor == GameManager.Instance.N_UnLockedFloorNum &&
			         selectFloor > GameManager.Instance.N_ClearedFloorNum)
			{
				obj_Floor_BlackPanel.SetActive(true);
				obj_Floor_GreenPanel.SetActive(false);
				FloorRankPanelActive(false);
				for (int i = 0; i < obj_Floor_State.Length; i ++)
				{
					if ( i == 1 )
					{
						obj_Floor_State[i].SetActive(true);
					}
					else
					{
						obj_Floor_State[i].SetActive(false);
					}
				}
			
			}
			// Not arrive floor
			else
			{
				obj_Floor_BlackPanel.SetActive(true);
				obj_Floor_GreenPanel.SetActive(false);
				FloorRankPanelActive(false);
				for (int i = 0; i < obj_Floor_State.Length; i ++)
				{
					if ( i == 0 )
					{
						obj_Floor_State[i].SetActive(true);
					}
					else
					{
						obj_Floor_State[i].SetActive(false);
					}
				}
				// Concatenating with string.Empty turns the integer count into text.
				t_Need_Key_Count.text = string.Empty + GameManager.Instance.N_Next_Floor_Need_Key_Count;
			}
		}

		// Selected floor is Ad Floor
		else
		{
			obj_Floor_BlackPanel.SetActive(true);
			obj_Floor_GreenPanel.SetActive(false);
			FloorRankPanelActive(false);
			for (int i = 0; i < obj_Floor_State.Length; i ++)
			{
				if ( i == 3 )
				{
					obj_Floor_State[i].SetActive(true);
				}
				else
				{
					obj_Floor_State[i].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Floor numbers start at 1 and save entries at 0, hence selectdFloor - 1. It shows KeyCount
	/// white keys and black keys for the rest; counts outside 0 to 3 leave the icons untouched.
	/// </summary>
	public void SetRewardKeyCount(int selectdFloor)
	{
		StageSaveData getStageSaveData = GameManager.Instance.SaveData.GetStageSaveData(selectdFloor - 1);
		if (getStageSaveData != null)
		{
			if (getStageSaveData.KeyCount == 0)
			{
				for (int i = 0; i < array_White_Key.Length; i ++)
				{
					array_White_Key[i].SetActive(false);
				}
				
				for (int i = 0; i < array_Black_Key.Length; i ++)
				{
					array_Black_Key[i].SetActive(true);
				}
			}
			else if (getStageSaveData.KeyCount == 1)
			{
				for (int i = 0; i < array_White_Key.Length; i ++)
				{
					if (i < 1)
					{
						array_White_Key[i].SetActive(true);
					}
					else
					{
						array_White_Key[i].SetActive(false);
					}
				}
				
				for (int i = 0; i < array_Black_Key.Length; i ++)
				{
					if (i < 1)
					{
						array_Black_Key[i].SetActive(false);
					}
					else
					{
						array_Black_Key[i].SetActive(true);
					}
				}
			}
			else if (getStageSaveData.KeyCount == 2)
			{
				for (int i = 0; i < array_White_Key.Length; i ++)
				{
					if (i < 2)
					{
						array_White_Key[i].SetActive(true);
					}
					else
					{
						array_White_Key[i].SetActive(false);
					}
				}
				
				for (int i = 0; i < array_Black_Key.Length; i ++)
				{
					if (i < 2)
					{
						array_Black_Key[i].SetActive(false);
					}
					else
					{
						array_Black_Key[i].SetActive(true);
					}
				}
			}
			else if (getStageSaveData.KeyCount == 3)
			{
				for (int i = 0; i < array_White_Key.Length; i ++)
				{
					array_White_Key[i].SetActive(true);
				}
				
				for (int i = 0; i < array_Black_Key.Length; i ++)
				{
					array_Black_Key[i].SetActive(false);
				}
			}
		}
	}

	public void FloorRankPanelActive(bool state)
	{
		obj_Floor_Rank_Panel.SetActive(state);
		obj_Floor_Rank_Panel.SetActive(false);
	}

	/// <summary>
	/// Refreshes the new-character icon, then tweens the panel on-screen over duration seconds.
	/// </summary>
	public void BackPanelMoveInto(float duration)
	{
		CharacterNewIconActive ();
		obj_SelectCharacterPanel.SetActive (true);
		obj_SelectCharacterPanel.transform.DOMove (v_Character_Panel_Move_In, duration);
	}

	public void PreviewCharacterPanelDefaultOrAd(bool Ad)
	{
		if (Ad)
		{
			obj_SelectCharacterPanel.transform.DOMove(v_Character_Panel_Ad, 0.0f);
		}
		else
		{
			obj_SelectCharacterPanel.transform.DOMove(v_Character_Panel_Move_In, 0.0f);
		}
	}

	public void SuggestPreminumCharacterDefault (bool state)
	{
		if (state)
		{
			obj_SelectCharacterPanel.SetActive (state);
			obj_SelectCharacterPanel.transform.DOMove (v_Character_Panel_Ad, 0.0f);
		}
		else
		{
			obj_SelectCharacterPanel.SetActive (state);
		}
	}

	/// <summary>
	/// Snaps the panel off-screen first, so it is at the move-out spot when next activated.
	/// </summary>
	public void BackPanelMoveOut()
	{
		obj_SelectCharacterPanel.transform.DOMove (v_Character_Panel_Move_Out, 0.0f);
		obj_SelectCharacterPanel.SetActive (false);
	}

	// Elevator

	public void TurnOnElevatorLight(bool lightState)
	{
		// Turn On
		if (lightState)
		{
			for (int i = 0; i < array_Elevator_Light.Length; i ++)
			{
				array_Elevator_Light[i].SetActive(true);
			}
		}
		// Turn  Off
		else
		{
			for (int i = 0; i < array_Elevator_Light.Length; i ++)
			{
				array_Elevator_Light[i].SetActive(false);
			}
		}
	}

	public void OpenElevatorDoor()
	{
		// Hides the exterior shell before each floor plays its door-open animation.
		g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_ELEVATOR_OPEN_DOOR);
		ElevatorExteriorVisible (false);
		for ( int i = 0; i < array_Floor.Length; i ++)
		{
			array_Floor_Controller[i].OpenElevatorDoor();
		}
	}

	public void CloseElevatorDoor()
	{
		for ( int i = 0; i < array_Floor.Length; i ++)
		{
			array_Floor_Controller[i].CloseElevatorDoor();
		}
	}

	/// <summary>
	/// Two tweens on the same axis: the zero-duration one places the elevator at y -2, then it
	/// rises to 0 over 1 second. MoveOutElevator runs the reverse.
	/// </summary>
	public void MoveInElevator()
	{
		ElevatorExteriorVisible (true);
		ElevatorInsideVisible (true);
		obj_Elevator.transform.DOLocalMoveY (-2.0f, 0.0f);
		obj_Elevator.transform.DOLocalMoveY (0.0f, 1.0f);
	}

	public void ElevatorInsideVisible(bool state)
	{
		// Doors are closed before the inside is hidden.
		if (state == false)
		{
			CloseElevatorDoor();
		}
		obj_Elevator_Inside.SetActive (state);
	}

	public void ElevatorExteriorVisible(bool state)
	{
		obj_Elevator_Exterior.SetActive(state);
	}

	public void MoveOutElevator()
	{
		ElevatorInsideVisible (true);
		obj_Elevator.transform.DOLocalMoveY (0.0f, 0.0f);
		obj_Elevator.transform.DOLocalMoveY (-2.0f, 1.0f);
	}


	/// <summary>
	/// Opens the doors, shows the inside and the survivors, snaps the elevator to y 0, shows the
	/// info for the selected floor, seeds the key display from the save, and refreshes the chains.
	/// </summary>
	public void StartFloorClearSequence()
	{
		OpenElevatorDoor();
		obj_Elevator_Inside.SetActive(true);
		obj_Elevator.transform.DOLocalMoveY(0, 0);
		obj_Elevator_Survivor.SetActive(true);
		obj_Floor_Info.SetActive(true);
		SetFloorInfo(GameManager.Instance.N_Selected_Floor);
		// GetStageSaveData registers a floor without an entry with 0 keys, so the count always
		// comes from the save.
		StageSaveData tempStageData = GameManager.Instance.SaveData.GetStageSaveData(GameManager.Instance.N_Selected_Floor - 1);

		// KeyIncreaseAni(0) only redraws. When the save entry is null, prevHadKeyCount keeps its
		// earlier value.
		if (tempStageData != null)
		{
			prevHadKeyCount = tempStageData.KeyCount;
			KeyIncreaseAni(0);
		}
		else
		{
			KeyIncreaseAni(0);
		}
		ChainLockDefault();
	}

	/// <summary>
	/// Hides the elevator floors; SetFloorBuildingON brings them back around the selected floor.
	/// </summary>
	public void SetFloorBuildingOFF()
	{
		for (int i = 0; i < array_Floor.Length; i ++)
		{
			array_Floor[i].SetActive(false);
		}
	}

	public void SetFloorBuildingON()
	{
		// Rebuilds the three floors around the current selection, then reshows the info panel.
		SetFloorPosDefault();
		obj_Floor_Info.SetActive(true);
	}

	// Last floor ending: the survivors turn to the elevator, which comes in and opens.
	public void ObjectsFacingToElevator()
	{
		obj_Elevator_Survivor.SetActive(true);
	}

	public void MoveInLastElevator()
	{
		MoveInElevator();
	}

	public void ElevatorFacingMoveIn()
	{
		OpenElevatorDoor();
	}

	public void UnactiveElevator()
	{
		obj_Elevator.SetActive(false);
	}

	public void CloseFloorClearSequence()
	{
		CloseElevatorDoor();
		obj_Elevator_Inside.SetActive(false);
		obj_Elevator_Survivor.SetActive(false);
	}

	public void CloseFloorClearToNextSequence()
	{
		CloseElevatorDoor();
		obj_Elevator_Survivor.SetActive(false);
	}

	public void UnactiveFloorSelectObject()
	{
		// Select Floor UnActive
		for (int i = 0; i < array_Floor.Length; i ++)
		{
			array_Floor[i].SetActive(false);
		}
		obj_Floor_Info.SetActive(false);
	}

	/// <summary>
	/// Over 1.5 seconds the current floor slides to -gap and the next one to 0, then the selection
	/// goes up by one; the third floor stays put. n_SelectedFloorIndex is not changed here;
	/// SetelectedFloorIndex sets it.
	/// </summary>
	public void NextFloorMoveSequence()
	{
		for (int i = 0; i < array_Floor.Length; i ++)
		{
			if (array_Floor_Controller[i].GetFloorNum() == GameManager.Instance.N_Selected_Floor)
			{
				array_Floor[i].transform.DOLocalMoveY((-1 * f_ElevatorGap) , 1.5f);
			}
			else if(array_Floor_Controller[i].GetFloorNum() == GameManager.Instance.N_Selected_Floor + 1)
			{
				array_Floor[i].transform.DOLocalMoveY(0,1.5f);
			}
		}
		GameManager.Instance.N_Selected_Floor = GameManager.Instance.N_Selected_Floor + 1;
	}

	/// <summary>
	/// Adds increaseKey, then redraws like SetRewardKeyCount. For example, a count of 1 plus 1
	/// shows two white keys and one black; totals outside 0 to 3 leave the icons as they were.
	/// </summary>
	public void KeyIncreaseAni(int increaseKey)
	{
		prevHadKeyCount += increaseKey;
		
		if (prevHadKeyCount == 0)
		{
			for (int i = 0; i < array_White_Key.Length; i ++)
			{
				array_White_Key[i].SetActive(false);
			}
			for (int i = 0; i < array_Black_Key.Length; i ++)
			{
				array_Black_Key[i].SetActive(true);
			}
		}
		else if (prevHadKeyCount == 1)
		{
			for (int i = 0; i < array_White_Key.Length; i ++)
			{
				if (i < 1)
				{
					array_White_Key[i].SetActive(true);
				}
				else
				{
					array_White_Key[i].SetActive(false);
				}
			}
			
			for (int i = 0; i < array_Black_Key.Length; i ++)
			{
				if (i < 1)
				{
					array_Black_Key[i].SetActive(false);
				}
				else
				{
					array_Black_Key[i].SetActive(true);
				}
			}
		}
		else if (prevHadKeyCount == 2)
		{
			for (int i = 0; i < array_White_Key.Length; i ++)
			{
				if (i < 2)
				{
					array_White_Key[i].SetActive(true);
				}
				else
				{
					array_White_Key[i].SetActive(false);
				}
			}
			
			for (int i = 0; i < array_Black_Key.Length; i ++)
			{
				if (i < 2)
				{
					array_Black_Key[i].SetActive(false);
				}
				else
				{
					array_Black_Key[i].SetActive(true);
				}
			}
		}
		else if (prevHadKeyCount == 3)
		{
			for (int i = 0; i < array_White_Key.Length; i ++)
			{
				array_White_Key[i].SetActive(true);
			}
			
			for (int i = 0; i < array_Black_Key.Length; i ++)
			{
				array_Black_Key[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Mirrors b_IsCharacterNew, which IsCharacterNew sets; it is called each time the panel is
	/// shown.
	/// </summary>
	public void CharacterNewIconActive()
	{
		if (b_IsCharacterNew)
		{
			obj_Character_New_Icon.SetActive(true);
		}
		else
		{
			obj_Character_New_Icon.SetActive(false);
		}
	}

	public void IsCharacterNew(bool state)
	{
		b_IsCharacterNew = state;
	}
}
