/*
 * Polls the game state each frame: Awake finds GameStateManager by object name, then every Update
 * copies its current state into t_nGameState and runs GameProcess, whose switch lists the states
 * but acts on none. InitThisData, Start, FixedUpdate and LateUpdate have empty bodies.
 */
using UnityEngine;

public class DefaultScript : _ConstData
{
    /// <summary>
    /// Public, yet overwritten on every Update, so a value set from outside or in the Inspector
    /// holds only until the next frame.
    /// </summary>
    public int t_nGameState;
    GameStateManager g_GameMangerScript;

    //-------------------------------------------------------------------------
    void Awake()
    {
        // InitState runs first so anything InitThisData does can already use the manager
        // reference.
        InitState();
        InitThisData();
    }

    //-------------------------------------------------------------------------
    void Start()
    {
    }

    //-------------------------------------------------------------------------
    void InitState()
    {
        // If no object of that name exists, Find returns null and this line throws, leaving the
        // reference unset so every later Update throws too.
        g_GameMangerScript = GameObject.Find ("GameStateManager").GetComponent<GameStateManager>();
    }

    //-------------------------------------------------------------------------
    void InitThisData() { }


    //-------------------------------------------------------------------------
    void Update()
    {
        t_nGameState = g_GameMangerScript.GetGameState();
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
        // No default case: a state outside this list simply matches nothing.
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
