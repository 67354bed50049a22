/*
 * Reads single-finger touches each frame and turns a finished swipe into a movement direction for
 * MinionArrayManager. Update first copies the game state from GameStateManager, then KeyProc
 * labels the frame's touch as a press, move or release, storing the start point on press and the
 * end point on release. Only a release in the play, tutorial or character-select state reaches
 * CheckSwipeDirection, which compares travel on each axis and sends forward, back, right or left.
 * Awake must have found both managers by object name before the first Update.
 */
using UnityEngine;

public class DefaultKeyScript : _ConstData
{
    /// <summary>
    /// A Moved phase counts as a move event only once Time.time passes nextFire, which each press
    /// pushes one fireRate ahead, so with these values moves within the first second after touching
    /// are not reported.
    /// </summary>
    private float fireRate = 1.0f;              // 입력 감지 활성화 되는 비율
    private float nextFire = 1.0f;              // 다음 입력 감지 시간

    // Swipe Distance Check
    private float minSwipeDistY = 30.0f;
    /// <summary>
    /// Absolute vertical travel of the last swipe in screen pixels; to win, one axis must exceed
    /// both the other axis and its own 30-pixel minimum.
    /// </summary>
    private float swipeDistVertical;

    private float minSwipeDistX = 30.0f;
    private float swipeDistHorizontal;

    /// <summary>
    /// Holds 1 or -1 for the direction along the winning axis, taken from the sign of the end minus
    /// start coordinate.
    /// </summary>
    private float swipeValue;

    // Key Position Store
    private Vector2 startKeyPos;                // Key Down Event Position
    private Vector2 endKeyPos;                  // Key Up Event Position
    /// <summary>
    /// After any press or release these two flags are opposite; both stay false only until the
    /// first touch.
    /// </summary>
    private bool startKeyPut;                   // Key Down Event Check   
    private bool endKeyPut;                     // Key Up Event Check

    /// <summary>
    /// Reset to 0 on every KeyProc, then set to the event constant for this frame's touch phase, so
    /// a frame with no single-touch event leaves it 0.
    /// </summary>
    private int g_PressCheck;

    public int t_nGameState;
    GameStateManager g_GameMangerScript;
    MinionArrayManager g_MinionManagerScript;

    //-------------------------------------------------------------------------
    void Awake()
    {
        InitState();
    }

    //-------------------------------------------------------------------------
    void Start()
    {
    }

    //-------------------------------------------------------------------------
    void InitState()
    {
        g_GameMangerScript = GameObject.Find("GameStateManager").GetComponent<GameStateManager>();
        g_MinionManagerScript = GameObject.Find("MinionArrayManager").GetComponent<MinionArrayManager>();

        startKeyPut = false;
        endKeyPut = false;
    }

    /// <summary>
    /// The value set here lasts only until the next Update, which reloads the state from
    /// GameStateManager.
    /// </summary>
    public void SetGameState(int gameState)
    {
        t_nGameState = gameState;
    }

    //-------------------------------------------------------------------------
    void KeyProc()
    {
        g_PressCheck = 0;

        // Exactly one touch is required; while two or more fingers are down no press, move or
        // release is recorded, so a lift that happens then leaves endKeyPos unchanged.
        if (Input.touchCount < 2 && Input.touchCount > 0)       // Check Multi Touch Down State
        {
            // Drag - Touch Move Event Check
            if (Input.GetTouch(0).phase == TouchPhase.Moved && 
                startKeyPut && endKeyPut == false && Time.time > nextFire)  
            {
                g_PressCheck = TOUCH_POINTER_MOVE_EVENT;
            }

            //-----------------------------------------------------------------
            // Touch - Key Down Event Check
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                g_PressCheck = TOUCH_POINTER_PRESS_EVENT;
                
                startKeyPos = Input.GetTouch(0).position;
                nextFire = Time.time + fireRate;

                startKeyPut = true;
                endKeyPut = false;
            }
            //-----------------------------------------------------------------

            //-----------------------------------------------------------------
            // Touch - Key Up Event Check
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                g_PressCheck = TOUCH_POINTER_RELEASE_EVENT;

                endKeyPos = Input.GetTouch(0).position;

                startKeyPut = false;
                endKeyPut = true;
            }
        }
        
        // Only a release leads to work, done in the same frame the finger lifts, against the start
        // point saved by the earlier Began.
        if(g_PressCheck == TOUCH_POINTER_PRESS_EVENT)
        {
          
        }
        else if (g_PressCheck == TOUCH_POINTER_RELEASE_EVENT)
        {
            // Swipes finished in any other game state are ignored.
            switch (t_nGameState) {
                case GAME_STATE_PLAY:
                case GAME_STATE_TUTORIAL:
                case GAME_STATE_CHEARACTER_SELECT_ING:
                    CheckSwipeDirection();
                    break;
                default:
                    break;
            }
        }
        else if(g_PressCheck == TOUCH_POINTER_MOVE_EVENT)
        {
        }
    }

    /// <summary>
    /// Each distance is the absolute difference on one axis. Example: start (100,100), end
    /// (160,120) gives horizontal 60 and vertical 20; horizontal wins and exceeds 30, the sign is
    /// 1, so RIGHT is sent. Equal distances, or a winning axis of 30 pixels or less, send nothing.
    /// </summary>
    void CheckSwipeDirection() {
        swipeDistVertical = (new Vector3(0, endKeyPos.y, 0) - new Vector3(0, startKeyPos.y, 0)).magnitude;
        swipeDistHorizontal = (new Vector3(endKeyPos.x, 0, 0) - new Vector3(startKeyPos.x, 0, 0)).magnitude;

        if (swipeDistVertical > swipeDistHorizontal && swipeDistVertical > minSwipeDistY)
        {
            if (swipeDistVertical > minSwipeDistY)
            {
                swipeValue = Mathf.Sign(endKeyPos.y - startKeyPos.y);

                if (swipeValue > 0) //up swipe
                {
                    g_MinionManagerScript.SetSwipeDirection(MOVE_DIRECTION_FORWARD);
                }
                else if (swipeValue < 0) //down swipe
                {
                    g_MinionManagerScript.SetSwipeDirection(MOVE_DIRECTION_BACK);
                }
            }
        }
        else if (swipeDistVertical < swipeDistHorizontal && swipeDistHorizontal > minSwipeDistX)
        {
            if (swipeDistHorizontal > minSwipeDistX)
            {
                swipeValue = Mathf.Sign(endKeyPos.x - startKeyPos.x);

                if (swipeValue > 0) //right swipe
                {
                    g_MinionManagerScript.SetSwipeDirection(MOVE_DIRECTION_RIGHT);
                }
                else if (swipeValue < 0)    //left swipe
                {
                    g_MinionManagerScript.SetSwipeDirection(MOVE_DIRECTION_LEFT);
                }
            }
        }
        else if (swipeDistHorizontal < minSwipeDistX && swipeDistVertical < minSwipeDistY)
        {
        }
    }

    //-------------------------------------------------------------------------
    void Update()
    {
        // The state is refreshed before KeyProc so a release is judged against this frame's state.
        t_nGameState = g_GameMangerScript.GetGameState();

        KeyProc();
        GameProcess();
    }

    //-------------------------------------------------------------------------
    void FixedUpdate()
    { }
    
    void LateUpdate()
    { }

    //-------------------------------------------------------------------------
    void GameProcess()
    {
        // Each listed state only breaks and unlisted values match no case, so this switch has no
        // effect on any state.
        switch (t_nGameState)
        { 
            case GAME_STATE_LOADING:
                break;

            case GAME_STATE_READY:
                break;

            case GAME_STATE_TITLE:
                break;

            case GAME_STATE_OPTIONPOPUP:
                break;

            case GAME_STATE_STATUSPOPUP:
                break;

            case GAME_STATE_EXITPOPUP:      
                break;

            case GAME_STATE_HOME:        
                break;
            case GAME_STATE_LOADING2:
                break;
            case GAME_STATE_SHOPPOPUP:
                break;
			case GAME_STATE_GETPLAYERINFO:
				break;
            case GAME_STATE_MENU:
                break;
            case GAME_STATE_PLAY:
                break;

            case GAME_STATE_LOADING_MYPLANET:
                break;

            case GAME_STATE_RESOURCEPOPUP:
                break;

            case GAME_STATE_LOBBY:
                break;

            case GAME_STATE_MYPLANET:
                break;

            case GAME_STATE_GACHA:
                break;

            case GAME_STATE_NOTICE_POPUP:
                break;

            case GAME_STATE_JOINPOPUP:
                break;

            case GAME_STATE_ENTERPOPUP:
                break;

            case GAME_STATE_RESETPOPUP:
                break;

            case GAME_STATE_GETFREEPOPUP:
                break;
        }
    }
}
