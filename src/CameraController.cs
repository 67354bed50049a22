/*
 * Aims and zooms the main camera according to the current game state and controls its blur
 * components. Each frame Update reads the state from GameStateManager, and GameProcess turns the
 * camera with DOTween toward a fixed point, toward the aim target set through
 * ChangetCameraAimTarget, or it moves the state forward. Zoom requests name a nominal size that is
 * mapped to a size precomputed in Awake from the screen's aspect ratio. Start depends on Awake
 * having found the managers and computed those sizes.
 */
using UnityEngine;
using DG.Tweening;
using UnityStandardAssets.ImageEffects;

public class CameraController : _ConstData
{
    private Vector2 firstStartKeyPos;
    private Vector2 secondStartKeyPos;
    private Vector2 firstMoveKeyPos;
    private Vector2 secondMoveKeyPos;
    private Vector2 firstEndKeyPos;
    private Vector2 secondEndKeyPos;

    private int g_PressCheck;
    public int t_nGameState;                //현재 게임 상태

    private GameStateManager g_GameMangerScript;
    private StageManager g_StageManagerScript;
    private UIManagerGameScene g_UIManagerScript;

    public Camera mainCamera;

    private GameObject CurrentCameraAimTartget;
    public GameObject obj_StageWaitViewPoint;
    public GameObject obj_StageSelectViewPoint;
    public GameObject obj_SkyBoxLookAtPos;
    public GameObject obj_MapCenterPos;
    public GameObject obj_CharacterPos;
    public GameObject obj_GachaPos;
    private GameObject obj_TargetPlayer;

    private bool b_CameraOrthoSizing;

    private BlurOptimized g_iOSBlurScipt;
    private Blur g_AndroidBlurScipt;
    private MotionBlur g_MotionBlurScript;

    protected Ray ray;
    protected RaycastHit hit;

    private float f_CameraMoveSpeed = 1f;

    /// <summary>
    /// Target of the last DOOrthoSize tween; it is kept between calls.
    /// </summary>
    private float targetOtrhoSize;
    private float f_Size_55;
    private float f_Size_45;
    private float f_Size_35;
    private float f_Size_30;
    private float f_Size_25;
    private float f_Size_15;

    private void Awake()
    {
        // InitState runs before InitThisData, and both finish in Awake, so Start can use f_Size_55
        // and the managers found here.
        InitState();
        InitThisData();
    }

    private void Start()
    {
        LookAtStageWaitViewPoint();
    }

    private void InitState()
    {
        // GameStateManager must be in the scene; StageManager and UI_Manager_Script are optional
        // here, but LookAtStageWaitViewPoint, called from Start, uses g_StageManagerScript.
        g_GameMangerScript = GameObject.Find("GameStateManager").GetComponent<GameStateManager>();

        if (GameObject.Find("StageManager") != null)
        {
            g_StageManagerScript = GameObject.Find("StageManager").GetComponent<StageManager>();
        }

        if (GameObject.Find("UI_Manager_Script") != null)
        {
            g_UIManagerScript = GameObject.Find("UI_Manager_Script").GetComponent<UIManagerGameScene>();
        }

        g_iOSBlurScipt = this.gameObject.GetComponent<BlurOptimized>();
        g_AndroidBlurScipt = this.gameObject.GetComponent<Blur>();

        // Of the two blur components only Blur starts enabled, and SetBlurEffect toggles only that
        // one.
        g_iOSBlurScipt.enabled = false;
        g_AndroidBlurScipt.enabled = true;
        g_MotionBlurScript = this.gameObject.GetComponent<MotionBlur>();
    }

    private void InitThisData()
    {
        // Each size is the nominal value times (height×16)/(width×9), which is 1 at 16:9. A
        // 1920×1080 screen gives exactly 5.5, while 1080×1920 gives 1920/67.5/9×5.5 ≈ 17.4, which
        // keeps the visible width the same as at 16:9.
        f_Size_55 = Screen.height / (Screen.width / 16f) / 9f * 5.5f;
        f_Size_45 = Screen.height / (Screen.width / 16f) / 9f * 4.5f;
        f_Size_35 = Screen.height / (Screen.width / 16f) / 9f * 3.5f;
        f_Size_30 = Screen.height / (Screen.width / 16f) / 9f * 3f;
        f_Size_25 = Screen.height / (Screen.width / 16f) / 9f * 2.5f;
        f_Size_15 = Screen.height / (Screen.width / 16f) / 9f * 1.5f;
    }

    private void Update()
    {
        // Polled every frame, so the action for a state repeats on each frame until the state
        // changes.
        t_nGameState = g_GameMangerScript.GetGameState();

        GameProcess();
    }

    void FixedUpdate()
    { }

    private void LateUpdate()
    {

    }

    void GameProcess()      //게임 상태별 카메라의 AimTarget 조명(조명, 데모, 엔드카드 가운데 한가지만 존재함)
    {
        switch (t_nGameState)
        {
            //카메라가 조명 AimTarget을 향함.
            case GAME_STATE_INTRO_CHECK_LIGHTING_MOVEMENT:
                // Needs CurrentCameraAimTartget set beforehand; Start sets it through
                // LookAtStageWaitViewPoint.
                mainCamera.transform.DOLookAt(CurrentCameraAimTartget.transform.position, 0f);

                break;

            //카메라가 HeadMinion을 따라다님.
            case GAME_STATE_INTRO_DEMOSTARTING:
            case GAME_STATE_INTRO_DEMOING:
                if (obj_TargetPlayer == null)       //플레이어를 못찾았을시 
                {
                    // FindWithTag runs each frame until an object tagged HeadMinion exists, and
                    // the object it finds is then kept.
                    obj_TargetPlayer = GameObject.FindWithTag("HeadMinion");
                }
                break;

            //싱글 게임에서만 카메라가 경기장의 중앙(MapCenterPos를 향함)
            case GAME_STATE_INTRO_DEMOSTARTED:
                break;

            //플레이어가 주사위를 굴릴수 있는 상태가됨.
            case GAME_STATE_INTRO_DICEROLLBLE:
                // Sets the default zoom and then moves the state on to INTRO_WAIT, so this case
                // runs only once each time the state is entered.
                LookAtDefaultPos();
                g_GameMangerScript.SetGameState(GAME_STATE_INTRO_WAIT);
                break;

            //카메라가 엘리베이터 마지막 층 카메라의 위치에 도달함.
            case GAME_STATE_INTRO_ENDDEMO:
                break;

            //플레이어가 2초동안 대기후 까라는 텍스트가 나옴까라는 텍스트 사라짐.
            case GAME_STATE_INTRO_HEADING:
            case GAME_STATE_INTRO_ENDDEMOSTARTING:
                mainCamera.transform.DOLookAt(obj_CharacterPos.transform.position, 0f);
                break;

            case GAME_STATE_INTRO_ENDHEADING:
            case GAME_STATE_INTRO_TALKINGINDOOR:
                break;

            //캐릭터 카드를 다 뽑음. 가챠 슬롯종료. 로비로 이동.
            case GAME_STATE_INTRO_ENDDEMOED:
                break;

            //로비에서 디폴트 카메라 포지션
            case GAME_STATE_INTRO_WAIT:
                // A 0.5 s tween toward the skybox point is started on every frame that this state
                // lasts.
                mainCamera.transform.DOLookAt(obj_SkyBoxLookAtPos.transform.position, 0.5f);
                break;

            //무리스 디펜스 대기 화면에서 배틀 버튼을 눌렀을시 스테이지 선택 화면으로 이동(로비 -> 스테이지 선택)
            case GAME_STATE_INTRO_STAGESELECT_INITING:
                break;

            //위의 상태(스테이지 선택 화면) 도달시 카메라의 AimTarget을 스테이지 선택 화면이 되게함.
            case GAME_STATE_INTRO_STAGESELECT:
                break;

            //1스테이지 게임.
            case GAME_STATE_INTRO_STAGEWAIT:
                break;

            //게임 플레이 상태로 전환
            case GAME_STATE_LEVEL_UP:
                // LEVEL_UP lasts one frame here, and the next Update already sees GAME_STATE_PLAY.
                g_GameMangerScript.SetGameState(GAME_STATE_PLAY);
                break;

            //카메라의 AimTarget을 캐릭터를 집을수 있는 자리로 이동.(음식물 분쇄기)
            case GAME_STATE_STAGE_CLEAR:
                // Turns over 1 s toward whatever target ChangetCameraAimTarget set last.
                mainCamera.transform.DOLookAt(CurrentCameraAimTartget.transform.position, 1f);
                break;

            case GAME_STATE_STAGE_CLEAR_END:
                break;

            //카메라가 가챠 위치를 향함.
            case GAME_STATE_CHARACTER_GACHA_START:
            case GAME_STATE_CHARACTER_GACHA_ING:
            case GAME_STATE_SETTING:
            case GAME_STATE_PURCHASE_KEY:
            case GAME_STATE_EVERY_PLAY:
            case GAME_STATE_RANKING:
            case GAME_STATE_RANK_CHARACTER:
                // A duration of 0 snaps the camera to face the gacha point in all of these menu
                // states.
                mainCamera.transform.DOLookAt(obj_GachaPos.transform.position, 0f);
                break;

            case GAME_STATE_CHARACTER_GACHA_END:
            case GAME_STATE_WAVE_CLEAR:
            case GAME_STATE_SUCCESS:
            case GAME_STATE_OVER_START:
            case GAME_STATE_OVER:
            case GAME_STATE_RESTART:
                break;
        }
    }

    public void ChangetCameraAimTarget(GameObject newTarget)
    {
        // Only stores the target; the camera turns toward it in GameProcess during the lighting
        // and stage-clear states.
        CurrentCameraAimTartget = newTarget;
    }

    public void ChangeCameraOrthoSize(float OtrhoSize, float duration)
    {
        // Any value of 5 or more maps to the 5.5 size. 4.5, 3.5, 3, 2.5 and 1.5 are matched
        // exactly, and all are exact in binary floating point. Any other value, such as 4, keeps
        // the previous targetOtrhoSize, which is 0 before the first match.
        if (OtrhoSize >= 5f)
        {
            targetOtrhoSize = f_Size_55;
        }
        else if(OtrhoSize == 4.5f)
        {
            targetOtrhoSize = f_Size_45;
        }
        else if(OtrhoSize == 3.5f)
        {
            targetOtrhoSize = f_Size_35;
        }
        else if (OtrhoSize == 3f)
        {
            targetOtrhoSize = f_Size_30;
        }
        else if(OtrhoSize == 2.5f)
        {
            targetOtrhoSize = f_Size_25;
        }
        else if(OtrhoSize == 1.5f)
        {
            targetOtrhoSize = f_Size_15;
        }
       
        mainCamera.DOOrthoSize(targetOtrhoSize, duration);
    }


    //카메라가 로비화면 보는 시점으로 이동
    public void LookAtStageWaitViewPoint()
    {
        if (obj_TargetPlayer == null)       //플레이어를 못찾았을시 
        {
            obj_TargetPlayer = GameObject.FindWithTag("HeadMinion");
        }

        ChangetCameraAimTarget(obj_StageWaitViewPoint);
        // 5.5 takes the first branch, so the zoom tweens to f_Size_55 over 1 s, and the preview
        // panel gets that same size.
        ChangeCameraOrthoSize(5.5f, 1f);
        g_StageManagerScript.SetPreviewCharacterPanel(f_Size_55);

    }

    //카메라가 스테이지 선택화면 보는 시점으로 이동
    public void LookAtStageSelecterViewPoint()
    {
        ChangetCameraAimTarget(obj_StageSelectViewPoint);
    }

    //카메라가 1스테이지 기본 시점으로 이동
    public void LookAtDefaultPos()
    {
        if (obj_TargetPlayer == null)       //플레이어를 못찾았을시 
        {
            obj_TargetPlayer = GameObject.FindWithTag("HeadMinion");
        }

        // Snaps straight to f_Size_45 without going through ChangeCameraOrthoSize, so
        // targetOtrhoSize is left unchanged.
        mainCamera.DOOrthoSize(f_Size_45, 0f);
    }

    public void LookAtHeadMinion(Transform headMinion)
    {
        // The position is read only once, so a head minion that moves during the 2 s turn is not
        // followed.
        mainCamera.transform.DOLookAt(headMinion.position, 2f);       //플레이어를 바라봄.
    }

    public void SetBlurEffect(bool state, float blurSize, int blurIterations)
    {
        // Only the enabled flag changes; blurSize and blurIterations are not passed on.
        g_AndroidBlurScipt.enabled = state;
    }

    public void SetMotionBlurEffect(bool state)
    {
        g_MotionBlurScript.enabled = state;
    }
}
