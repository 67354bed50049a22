/*
 * Sets up the game scene's UI. It holds inspector-assigned panels, buttons, texts and images, plus
 * private state for timers, the boost cooldown, ranking requests, purchases and ads. Awake runs
 * InitState, InitUI, InitThisData and InitAccount in that order, then takes the plugin component
 * from the object named PlayRENREVIA and destroys that object. InitState binds the g_ manager
 * fields by GameObject name, and InitUI switches the scene to its intro layout. InitThisData sets
 * the starting flags and routes WWWHelper responses to OnHttpRequest, and InitAccount picks the
 * account id and name. Web requests are tagged with the http_id_* numbers, and the ranking and
 * promotion requests each keep a release endpoint and a dev endpoint as fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;
using DG.Tweening;
using UnityEngine.SceneManagement; // ▶ 씬을 통으로 다루기 위한 네임 스페이스

using UnityEngine.UI;




using PlayRENREVIA;	// ▶ PlayRENREVIA 네임 스페이스
using SimpleJSON;

using System.Diagnostics;

public partial class UIManagerGameScene : _ConstData
{
	public int t_nGameState;
	private int t_nPrevState;

	/// <summary>
	/// InitState fills these from named scene objects. For the lookups guarded by a Find check, the
	/// field stays null when the object is absent. It also stays null when the object exists but
	/// lacks that component, because GetComponent returns null in that case. Code that uses these
	/// fields later must allow for null.
	/// </summary>
	private GameStateManager g_GameMangerScript;
	private MinionArrayManager g_MinionManagerScript;
	private CapsuleManager g_CapsuleManagerScript;
	private AudioManager g_AudioManagerScript;
	private CameraManagerGameScene g_CameraManagerScript;
	private ArrayManager g_ArrayManagerScript;
	private Fading g_FadingScript;
	private MonsterArrayManager g_MonsterArrayManagerScript;
	private StageManager g_StageManagerScript;
	private ParticleManager g_ParticleManagerScript;
	private ItemManager g_ItemManagerScript;
	private GeneralSharing g_ShareScreenManagerScript;
	private Purchaser g_PurchaserManagerScript;
	private AchievementManager g_AchievementManagerScript;
	private iOSGameCenterManager g_iOSGameCenterManagerScript;
	private NotificationAndroid g_NotificationAndroidScript;
	private GooglePlayController g_GooglePlayControllerScript;
	private UnityAdManager g_UnityAdManagerScript;
	private TapjoyManager g_TapjoyManagerScript;
	private GoogleAdsManager g_GoogleAdsManagerScript;

	#region UI, Timer

	public UnityEngine.UI.Image Img_TimeBar; // 타임바가 실제 줄어들 이미지

	private float f_Ratio; // 현재 유저의 타이머 비율 // 만약이 0이되면 게임을 끝내야됨.
	/// <summary>
	/// InitThisData sets this to true, so buttons accept input as soon as the scene starts.
	/// </summary>
	private bool b_CanInputBtn;

	#endregion



	#region Game Menu, Optimize
	/// <summary>
	/// Header only adds a caption above the following fields in the Unity inspector and has no
	/// effect at runtime.
	/// </summary>
	[Header("보이고 안보이는 기존 UI들_")]
	public GameObject obj_Floor_Clear_Rank;  // 층 클리어 / 랭킹 보여줄때 UI TextureSet
	public GameObject obj_Stage_Fail;

	/// <summary>
	/// InitUI sets the starting active state of most panels in this group. Only obj_Intro_UI and
	/// obj_Intro_Btns_UI are switched on. obj_Btn_AllCharacter and obj_Btn_VIP are not touched
	/// there, so they keep whatever state the scene saved.
	/// </summary>
	public GameObject obj_GamePlay_UI;
	public GameObject obj_Tutorial_UI;
	public GameObject obj_Intro_UI;

	public GameObject obj_Intro_Btns_UI;
	public GameObject obj_Setting_UI;
	public GameObject obj_Purchase_Key_UI;

	public GameObject obj_Btn_AllCharacter;
	public GameObject obj_Btn_VIP;

	public GameObject obj_Intro_Key_Set;

	public GameObject obj_InputField_UI;

	public GameObject obj_CrossPromotion_UI;
	public GameObject obj_Credits_UI;

	public GameObject obj_FreeAd_UI;
	public GameObject obj_Alert_UI;
	public GameObject obj_Home_Pause_UI;
	public GameObject obj_NotConnect_Internet_UI;
	public GameObject obj_Tutorial_Boost;
	#endregion



	#region Intro UI - > Texts
	// 인트로에서 쓰이는 가격표기 텍스트
	public UnityEngine.UI.Text t_Price_Key_50;
	public UnityEngine.UI.Text t_Price_Key_100;
	public UnityEngine.UI.Text t_Price_Key_300;
	public UnityEngine.UI.Text t_Price_Unlock_All_Characters;
	public UnityEngine.UI.Text t_Price_Ad_Remove;
	public UnityEngine.UI.Text t_Price_Preminum_Character;
	#endregion


	#region InGame Texts
	//=====================================================================================================================
	public UnityEngine.UI.Text t_Floor; // 몇층인지?
	public UnityEngine.UI.Text t_Ready; // READY 글씨 혹은 => 그 옆에 붙은 숫자.
	public UnityEngine.UI.Text t_PlayerKey; // 현재 가지고 있는 열쇠 수
	public UnityEngine.UI.Text t_RewardKey; // 현재 획득중인 열쇠 수
	public UnityEngine.UI.Text t_Time; // 현재 남은 시간제한 ( 차는 느낌으로 시각화 9.29일 기준 ) 10.11 => 보관, 숫자로변경됨.
	public UnityEngine.UI.Text t_AlertMessage; //알람 메시지
	Vector2 obj_MovingTextDefaultPos;

	// 관전자 모드 세팅
	private int n_VictimCount;

	private int n_RewardKeyCount; // 부스터, 이지스를 통해 추가 획득한 열쇠 수

	//=====================================================================================================================
	
	#endregion

	[Header("InGame Skill UI")]
	public UnityEngine.UI.Image Img_CoolBoost;

	private float f_LeftBoostTime; // Boost 쿨타임, 스킬 쿨타임 일일 ( 현재 ) 정해지지 않았음. -> 10.11 정해짐, 6초 쿨
	private float f_CoolBoostTime; // 쿨타임 체크 시간

	/// <summary>
	/// Starts at 1, set through SetSwatBoostGage(1f) in InitThisData rather than by a field
	/// initializer.
	/// </summary>
	private float f_SwatBoostGage;

	private bool b_IsBoosting;
	private int n_BoostCount;
	private int n_SwatShotgunShotCount;


	#region Check Point
	//=====================================================================================================================
	private int n_CurCharacterIndex;

	//=====================================================================================================================

	#endregion


	// 스테이지 UI 빨간 ~ 초록 / 애니메이션 재생
	public GameObject[] a_Stage_RedDot; // 0 ~ 5 까지 배열을 만들어서 시작층에 따른 불이 들어옴.



	int n_ChooseMinionType; // 현재 선택하고 있는 미니언의 타입

	int n_FinalChooseMinionType;

	public int n_Tutorial_Step;

	private bool b_IsUITutorialDone; // UI에 대한 튜토리얼 완료 체크

	private bool b_TimeCount;

	private int n_CurHeartCount; // 현재 선택한 하트 종류

	private int n_GachaType; // 현재 선택하고 있는 가챠 타입

	[Header("Ranking UI")]
	public GameObject obj_Rank_Panle;


	public GameObject obj_ClearBtn; // 레벨 클리어 버튼 [ "Ranking" 클릭 ]
	public GameObject obj_Clear_Btn_Present; // SNS 에 선물K 받기 기능

	public GameObject obj_NextKeySet;
	public GameObject obj_WhiteBg_NextKeySet;



	

	#region TIME LIMIT AND INVINSIBLE INTER
	// 타임 모드 추가  -------------------------
	private float f_CurTime;
	/// <summary>
	/// InitThisData resets this to 0 when the scene starts.
	/// </summary>
	private float f_PlayTermTime;
	private float f_StageLimitTime;
	/// <summary>
	/// InitThisData clears all four of these public time flags to false, so a scene starts with the
	/// timer neither at zero, paused nor alerted.
	/// </summary>
	public bool b_TimeZero;
	public bool b_TimePause;
	public bool b_TimeAlertAudioPlay;
	public bool b_TimeAlertAlready;



	#endregion

	#region Game Menu - > Button UI Set

	[Header("buttons in setting menu_:")]

		public GameObject obj_Btn_Normal_PurchaseKey; // 80% [Img , KEY] ,, [ (50Key) ,Text , $ $ ]

		public GameObject obj_Btn_PurchaseKey; // 2번째 ( VIP 티켓에 의해 보여짐 )  100%[ VIP, Img, KEY ] ,, [ (100Key) ,Text , $ $ ] 두줄로 감.
		public GameObject obj_Btn_Remove_AD; // 2번째 ( VIP 티켓에 의해 보여짐 )  100%[ VIP, Img, KEY ] ,, [ (100Key) ,Text , $ $ ] 두줄로 감.
		public GameObject obj_Btn_Free_Key; // 3번째 광고를 보고 열쇠 0/1 획득 GET FREE

		public GameObject obj_Btn_Pause; // 4번째 인게임 PAUSE 기능을 통해 게임 멈춤, Setting 버튼으로 설정칭 들어감 오디오 온 오프 하는 용도.
	
	public GameObject obj_MainTitleImg;
	public GameObject obj_Btn_Play;
	public GameObject obj_Btn_Rec;
	public GameObject obj_Btn_Back; // 인트로 UI로 돌아간다. 
	public GameObject obj_Btn_LeaderBoard;
	public GameObject obj_Btn_Achievement;
	public GameObject obj_Btn_Gacha_Main;
	public GameObject obj_Btn_Setting;
	public GameObject obj_Btn_Gacha_Sub;
	public GameObject obj_Btn_Gacha_Play; // Result창 => Menu_Icon => 선택
	public GameObject obj_Btn_Select; // Result창 => Menu_Icon => 결과

	public GameObject obj_Btn_TryAgain; // 재시도, 팝업
	public GameObject obj_Btn_Coupon_Follow;// 팔로우 어스 눌러서 아이템 받기




	public GameObject obj_Btn_Rank_Again; // 해당 층 다시하기
	public GameObject obj_Btn_Rank_Gacha;
	public GameObject obj_Btn_Rank_Next;
	public GameObject obj_Btn_Rank_Home;


	public GameObject obj_Btn_StageFail_Home;//home 관련
	public GameObject obj_Btn_StageFail_AD;
	public GameObject obj_Btn_StageFail_Next;
	public GameObject obj_Btn_StageFail_Replay;

	public GameObject obj_Btn_Cross_Close;
	public GameObject obj_Btn_Coupon;
	public GameObject obj_Btn_Preminum_Purchase;
	public GameObject obj_Btn_RemoveCharacter_Prucahse;
	public GameObject obj_Btn_Setting_BGM;
	public GameObject obj_Btn_Setting_Effect;
	public GameObject obj_Btn_Setting_Restore;
	#endregion

	#region Game Menu Pop Up UI
	[Header("팝업창_:")]

	public GameObject obj_Game_Pause_UI; //  키 받는 팝업
	[Header("OnOffButton")]
	// 벌스-1
	public GameObject obj_BGM_ON_ICON;
	public GameObject obj_BGM_OFF_ICON;

	public GameObject obj_SOUNDEFFECT_ON_ICON;
	public GameObject obj_SOUNDEFFECT_OFF_ICON;

	//setting
	public GameObject obj_BGM_SETTING_ON_ICON;
	public GameObject obj_BGM_SETTING_OFF_ICON;

	public GameObject obj_SOUNDEFFECT_SETTING_ON_ICON;
	public GameObject obj_SOUNDEFFECT_SETTING_OFF_ICON;

	public GameObject obj_Game_Popup_UI; // 아무 키나 눌러서 게임 시작하게 해주는 팝업 UI
	public GameObject obj_Gacha_Popup_UI; // 아무 키나 눌러서 게임 시작하게 해주는 팝업 UI 004에서 사용할 팝업창
	public GameObject obj_Game_KeyPopup_UI; // 성우 구매하는 UI



    public GameObject obj_Tutor_Hand_Up_Right_01;
    public GameObject obj_Tutor_Hand_Up_Right_02;
    public GameObject obj_Tutor_Hand_Down_Left_01;
    public GameObject obj_Tutor_Circle_Boost;
    public GameObject obj_Tutor_Boost_X1;
    public GameObject obj_Tutor_Boost_X2;



    public GameObject obj_Internet_Block;
    #endregion

	[Header("ETC UI")]
	public GameObject obj_Ready;
	public GameObject obj_TabToStart;
	public GameObject obj_StageCounter;

	public GameObject obj_Gacha_New_01;
	public GameObject obj_Gacha_New_02;
	public GameObject obj_Setting_New;

	public GameObject obj_Preminum_Star;

	public GameObject obj_Season_text;//시즌 끝나기 5일 전부터 보여줄 시즌 캐릭터 보드
	public GameObject obj_Rank_Me_Icon;

	public GameObject obj_TimeBar;
	public GameObject obj_TimeKeyCheck_Start_Pos;
	public GameObject obj_TimeKeyCheck_End_Pos;
	public GameObject obj_TimeKeyCheck_01; // 10
	public GameObject obj_TimeKeyCheck_02; // 20
	public GameObject obj_TimeKeyCheck_03; // 30

	public Button btn_Cross_Down; // 크로스 내렸을 때 체크할 버튼

	private float f_TimeCheck_Percent_01;
	private float f_TimeCheck_Percent_02;
	private float f_TimeCheck_Percent_03;

	// 시간 단축이 추가되서 상대적으로 느리게 오는 것에 대해 방지 조치
	public GameObject obj_Alert_Text;
	public GameObject obj_Alert_Btn;
	public GameObject obj_Alert_Prograss;


	#region DelegatField
	//======================================================================================================================
	#region TextDLG
	//======================================================================================================================
	public UnityEngine.UI.Text t_playerSpeed; // 현재 플레이어의 속도 표시 텍스트 
	public UnityEngine.UI.Text t_Next_Need_Key_Count; // UI에서 현재 몇개 남았는지 보여주는 것 
	float f_Prevtime;
	/// <summary>
	/// C# names are case sensitive, so f_curTime is a separate field from f_CurTime in the
	/// time-limit region. Mixing the two up compiles without error.
	/// </summary>
	float f_curTime;

	/// <summary>
	/// Five ID and record text pairs. rank_limit is also 5, and rank_top_info has five rows.
	/// </summary>
	public UnityEngine.UI.Text t_WorldTop1_ID;
	public UnityEngine.UI.Text t_WorldTop1_Record;
	public UnityEngine.UI.Text t_WorldTop2_ID;
	public UnityEngine.UI.Text t_WorldTop2_Record;
	public UnityEngine.UI.Text t_WorldTop3_ID;
	public UnityEngine.UI.Text t_WorldTop3_Record;
	public UnityEngine.UI.Text t_WorldTop4_ID;
	public UnityEngine.UI.Text t_WorldTop4_Record;
	public UnityEngine.UI.Text t_WorldTop5_ID;
	public UnityEngine.UI.Text t_WorldTop5_Record;

	public UnityEngine.UI.Text t_MyBestRecord_Time;
	public UnityEngine.UI.Text t_MyCurRecord_Time;
	public UnityEngine.UI.Text t_Cur_Floor;

	public UnityEngine.UI.Text t_Character_Name;

	public UnityEngine.UI.Text t_New_Character;

	public UnityEngine.UI.Text t_Popup;
	public UnityEngine.UI.Text t_Gacha_Popup;
	public UnityEngine.UI.Text t_MyNickName;
	public UnityEngine.UI.Text t_Season_Character;
	public UnityEngine.UI.Text t_Special_Thanks;
	public UnityEngine.UI.Text t_Noti_01;
	public UnityEngine.UI.Text t_Noti_02;
	public UnityEngine.UI.Text t_Noti_03;

	/// <summary>
	/// InitUI hides obj_iField_Nickname, obj_iField_CouponNum and obj_InputField_UI at start, so
	/// these fields are not visible until something shows them again.
	/// </summary>
	public UnityEngine.UI.InputField iField_Nickname;
	public UnityEngine.UI.InputField iField_CouponNum;

	public GameObject obj_iField_Nickname;
	public GameObject obj_iField_CouponNum;

	#endregion
	//======================================================================================================================
	#region Pause
	//======================================================================================================================
	// 피그먼트 기반 블러를 총괄해서 조절해줌.
	int n_BlurIterations;
	/// <summary>
	/// InitThisData sets these to 2 blur iterations and a blur size of 5.
	/// </summary>
	float f_BlurSize;
	//======================================================================================================================
	#endregion
	#region Position Of Buttons
	//======================================================================================================================
	float f_Btn_Bottom_In_Pos;
	float f_Btn_Bottom_Out_Pos;
	float f_Btn_Top_In_Pos;
	float f_Btn_Top_Out_Pos;
	float f_Btn_Left_In_Pos;
	float f_Btn_Left_Out_Pos;
	float f_Btn_Right_In_Pos;
	float f_Center_Pos;
	float f_Center_Pos_Y;
	float f_RankPanle_In_Pos;
	float f_RankPanle_Out_Pos;

	/// <summary>
	/// InitThisData sets all four of these to false when the scene starts.
	/// </summary>
	bool b_OnPopupUI;
	bool b_GamePlaying;
	bool b_NickName;
	bool b_InternetPopupOpen;

	#endregion
	//======================================================================================================================
	int n_SameFloorDeadCount;

	bool b_TitleImgIn;
	bool b_SeasonCharaterBtnAppear;

	#endregion

	bool b_UnityAdsIsReadyVideo;
	bool b_AdcolonyIsReadyVideo;

	bool b_NowStateInGame;

	/// <summary>
	/// Both start false in InitThisData.
	/// </summary>
	bool b_TouchAchievementOnNotGoogleLogin;
	bool b_TouchLeaderboadOnNotGoogleLogin;
	//======================================================================================================================
	// [ 소닉 SA2 랭킹창 YEAH~! ]
	string url_Event;
	string url_Noti_01;
	string url_Noti_02;
	string url_Noti_03;

	bool b_GetRankListDone;

	JSONNode json_Info;
	int n_GachaConsumeKeyCount = 7; // 가챠 사용 계정은 7

	public string client_id;
	string code;
	string package_name;
	string image_url;
	private string cross_Download_url;

	public Image img_CrossPromotion;
	public Image img_bg_line_CrossPromotion;
	public Image img_Alert_Black_BG;
	public Image img_RenreviaEvent;

	/// <summary>
	/// InitThisData sets this to true. It is one of the few popup flags that starts out true.
	/// </summary>
	bool b_CanPopupCrossPromotion;

	#region ReturnStatePaneldelegete
	//======================================================================================================================
	public string rank_secret;
	public string rank_key;

	string my_rank;
	string my_nickname;
	string my_country;
	string my_score;

	//======================================================================================================================
	#endregion

	//======================================================================================================================
	// 인앱 통신을 통한 랭킹 업뎃
	string temp_receipt;
	//======================================================================================================================
	// [ 순위 시스템 SA2 12.29일 추가 ]
	byte[] sendNickNameByte;
	public GameObject rank_Center_Line;
	public GameObject[] rankNumObj;
	float me_Icon_x_pos;
	string account_id;
	string account_name;
	int purchase_item_num; 
	string purchase_message; 
	string purchase_item_name; 
	string purchase_item_price; 
	string purchase_item_currency; 
	string unique_id; 
	string purchase_packageName; 
	string purchase_productID; 
	string purchase_purchaseToken;
	//======================================================================================================================
	// [ 프리미엄 캐릭터 관련 ]
	bool b_suggetPurchasePreminumCharacter;
	int n_RandomPreminumCharacter;
	#region AlertPanelProperty
	//======================================================================================================================
	int n_AlertPrograssResult;
	/// <summary>
	/// At start no alert popup is open, and b_AlertPrograssDone is true, so the alert progress
	/// counts as finished until something resets it.
	/// </summary>
	bool b_AlertPopupOn;
	bool b_AlertPrograssDone;
	//======================================================================================================================
	#endregion

	#region PremiumAD
	//======================================================================================================================
	bool b_PurchasedPreminumCharacter;
	float f_prograssAngle;
	//======================================================================================================================
	#endregion
	//======================================================================================================================
	// [ 인앱 LOG 수집 ]
	bool b_PrucahseRequestSuccess;
	bool b_RestoreRequestSuccess;
	//======================================================================================================================
	// [ 인터넷 끊어짐 보정 부분 ]
	bool b_SkipPause;

	/// <summary>
	/// Awake assigns this field and then destroys the GameObject that owns the component. Unity's
	/// Destroy takes effect at the end of the current frame. After that, Unity's overloaded
	/// equality makes this reference compare equal to null.
	/// </summary>
	private PlayRENREVIA.Plugin _playRENREVIA;
	private PlayRENREVIA.EventHandler _playRENREVIAHandler;

	/// <summary>
	/// Fixed web addresses for a community page and for the store pages that list more games, one
	/// per store.
	/// </summary>
	private string url_RenreviaCommunity = "https://game.renrevia.so/exithero";
	private string url_GoogleMoreGame = "https://play.google.com/store/apps/dev?id=0000000000000000000";
	private string url_iOSMoreGame = "https://itunes.apple.com/developer/example-games/id1000000000";

	/// <summary>
	/// Eight request ids, 1 through 8, one per kind of web request. Keep them distinct: two kinds
	/// sharing an id could not be told apart in OnHttpRequest.
	/// </summary>
	private int http_id_cross = 1;
	private int http_id_rank_record = 2;
	private int http_id_rank_info = 3;
	private int http_id_coupon_info = 4;
	private int http_id_event = 5;
	private int http_id_notice = 6;
	private int http_id_purchase_send_request = 7;
	private int http_id_purchase_send_receipt = 8;

	private string followUs_url = "https://game-service.playnanoo.com/privacy";
	private string get_url = string.Empty;
	/// <summary>
	/// Release and dev endpoints for the same promotion request. get_url starts empty, so it has to
	/// be set from one of these before it is used.
	/// </summary>
	private string promotion_server_release_url = "https://game-api.renrevia.so/v4/promotion/request";
	private string promotion_server_dev_url = "https://dev-game-api.renrevia.so/v4/promotion/request";
	/// <summary>
	/// Starts empty. InitThisData sets it when the scene starts.
	/// </summary>
	private string platform = string.Empty;
	private string orientation = "HORIZONTAL";
	private string language = "NN";

	private string rank_Get_url = string.Empty;
	/// <summary>
	/// As with the promotion URLs, the record request has a release endpoint and a dev endpoint.
	/// rank_Get_url starts empty.
	/// </summary>
	private string rank_server_release_url = "https://game-api.renrevia.so/v4/rank/nomember_record";
	private string rank_server_dev_url = "https://dev-game-api.renrevia.so/v4/rank/nomember_record";
	private string rank_server_info_url = "https://game-api.renrevia.so/v4/rank/nomember_info";
	private string rank_hash = string.Empty;
	private string rank_message = string.Empty;
	private string rank_order_asc = "ASC";
	private int rank_limit = 5;
	/// <summary>
	/// Four slots, the same count as the my_rank, my_nickname, my_country and my_score fields.
	/// Every slot starts as null.
	/// </summary>
	private string[] rank_my_info = new string[4];
	/// <summary>
	/// A 5 by 5 grid indexed 0 to 4 in both dimensions. Its five rows match rank_limit, and every
	/// cell starts as null.
	/// </summary>
	private string[,] rank_top_info = new string[5, 5];
	private string[] renrevia_noti_info = new string[2];
	private string[] renrevia_event_info = new string[2];

	/// <summary>
	/// User-facing messages kept as fixed English strings in fields.
	/// </summary>
	private string text_Coupon_Wrong = "Invalid coupon code. \nPlease try again.";
	private string text_Quit = "Are you sure you want to quit?";
	private string text_Remove_AD = "Purchasing special character \n\"Sashimi Maker\" removes ads between levels.";
	private string text_Fail_Purchase_Item = "Failed to purchase item. \nPlease try again later.";
	private string text_Success_Purchase_Item = "Item successfully purchased.";
	private string text_Internet_Disconnect = "Network connection error.";
	private string text_Video_Not_Available = "Video is not available.\nPlease try again later.";
	private string text_Preminum_Character = "Purchase premium character.";
	private string text_Cancel_Purchase_Item = "Cancel purchase item.";
	private string text_Success_Restore_Item = "Character(s) restored successfully";
	private string text_Fail_Restore_Item = "Character(s) restore failed. \nPlease try again later";
	private string text_Fail_Play_Video = "The video is not available yet. Try again later";
	private string text_Cancel_Purchase = "Cancel purchase item.";
	private string text_Cancel_GoogleLogin = "You have canceled logging in.";

	private int _ADUnlockStage = 3;
	private int _ADShowPlayPercent = 7;
	private int _ADShowGameOverPercent = 10;




	#region Applied character texts
	//======================================================================================================================
	// 캐릭터 선택 결과
	public UnityEngine.UI.Image imgBtnPlyerController;
	public UnityEngine.UI.Text txt_Applyed_Minion;
	public UnityEngine.UI.Text txt_Applyed_Minion_Add;
	public UnityEngine.UI.Text txt_Applyed_Minion_IceSilver;
	public UnityEngine.UI.Text txt_Applyed_Minion_CupidRed;
	public UnityEngine.UI.Text txt_Applyed_Minion_RoxieYellow;
	public UnityEngine.UI.Text txt_Applyed_Minion_KSilber;
	public UnityEngine.UI.Text txt_Applyed_Minion_AquaBlue;
	public UnityEngine.UI.Text txt_Applyed_Minion_MozGreen;
	public UnityEngine.UI.Text txt_Applyed_Minion_NinaBlack;
	public UnityEngine.UI.Text txt_Applyed_Minion_CaptainNavy;
	public UnityEngine.UI.Text txt_Applyed_Minion_FrunkenKarin;
	public UnityEngine.UI.Text txt_Applyed_Minion_CidPurple;
	public UnityEngine.UI.Text txt_Applyed_Minion_NewYearRed;
	public UnityEngine.UI.Text txt_Btn_Choose_Mid;
	public UnityEngine.UI.Text txt_Btn_Choose_Mid_Add;
	public UnityEngine.UI.Text txt_Btn_Gacha_Chk_Text;
	public GameObject obj_Change_Mid;
	public GameObject obj_Change_Top;
	public GameObject obj_OmniMinion;
	public GameObject obj_Btn_Rank;
	public Sprite[] a_PlayerSpriteIcon;            // MINION_TYPE_SECURITY ~ MINION_TYPE_SAMURAI 순서
	string s_CharacterName = string.Empty;
	int n_Preminum;
	/// <summary>
	/// Created by a field initializer, which C# runs when the component instance is constructed, so
	/// it already exists when Awake runs.
	/// </summary>
	CheckTextLanguage g_CheckTextLanguage = new CheckTextLanguage();

	// 메인 버튼, 가챠, 무료 광고
	public GameObject obj_Btn_CrossPromotion;
	public GameObject obj_Btn_Gacha_Background;
	public GameObject obj_Btn_Random_Get_Setting;
	public GameObject obj_Btn_SeasonSelect;
	public GameObject obj_LogoUsImg;
	public GameObject obj_Btn_AdMovie;
	public GameObject obj_Video_Ad_Detail;
	public GameObject obj_Ad_Btn_Back;
	public GameObject obj_TitleImg;
	public GameObject obj_Btn_TitleImg;
	float image_ratio_for_button;

	// 다른 게임의 시작 화면
	public GameObject obj_Floor_Clear_Player;
	/// <summary>
	/// Because this field is public and serialized, a value set in the inspector replaces the 1.0f
	/// default.
	/// </summary>
	public float f_StageIntroTermTime = 1.0f;
	int n_Start_Waterfall_Step = WATERFALL_STEP_IDLE;
	int n_FountState;
	int n_RecordState;
	/// <summary>
	/// Unlike the g_ managers that InitState finds by name, these three are assigned in the
	/// inspector and are not looked up here.
	/// </summary>
	public VideoManager g_VideoManagerScript;
	public WaterEffect g_WaterEffectScript;
	public StoresManager g_StoresManagerScript;
	float f_FloorClearTime;

	// 팝업, 구매
	public Sprite t_Sprite;
	bool b_AdMob_TestDevice;
	bool b_Device_Certification;
	bool b_OnPopupCharacterFree;
	bool b_OnShaowGacha_End;
	bool b_RunCrossPromotion;
	bool congratulation_UI_Shwoing;
	private string text_Processing_Purchase = "Processing purchase...";
	private string text_not_allow_GooglePlayService = "Google Play Games is not available.";
	/// <summary>
	/// Shop item name to the store's product id of the item.
	/// </summary>
	private Dictionary<string, string> PRODUCT_ID_DICTIONARY = new Dictionary<string, string>()
	{
		{ "key_50_pack", "consumable_key_50" },
		{ "key_100_pack", "consumable_key_100" },
		{ "key_300_pack", "consumable_key_300" },
		{ "unlock_all", "consumable_AllCharacter" },
		{ "remove_ad_save", "consumable_Ad_Remove" },
		{ "special_character", "consumable_PreminumCharacter" },
		{ "item", "item" }
	};
	//======================================================================================================================
	#endregion

	// Use this for initialization
	void Awake()
	{
		// Unity calls Awake once per component instance, so each of these init steps runs once
		// each time the scene loads.
		InitState ();

		// The panels are reset before InitThisData calls SetIntroBtnsActive(true) and
		// SeasonCharacterBtnAppear(false), so those calls act on the intro layout set here.
		InitUI ();

		InitThisData ();

		// Runs last, and reads only Social.localUser, so the account it picks does not depend on
		// the steps above.
		InitAccount ();

		// GameObject.Find only returns active objects and gives null when none matches, so this
		// line throws if no active object named PlayRENREVIA exists.
		_playRENREVIA = GameObject.Find("PlayRENREVIA").GetComponent<PlayRENREVIA.Plugin>();

		// 나는 죽어
		Destroy (_playRENREVIA.gameObject);
	}
	/// <summary>
	/// Finds each manager by GameObject name and takes its component. Most guarded lookups call
	/// GameObject.Find twice, once to test for the object and once to fetch it. The object named
	/// GameManager is asked for four different components here: iOSGameCenterManager,
	/// UnityAdManager, TapjoyManager and Fading.
	/// </summary>
	void InitState()
	{
		// These two lookups have no null check, unlike most below. A missing GameStateManager or
		// MinionArrayManager stops Awake with an exception, and the later init steps and the
		// PlayRENREVIA step never run.
		g_GameMangerScript = GameObject.Find ("GameStateManager").GetComponent<GameStateManager> ();
		g_MinionManagerScript = GameObject.Find ("MinionArrayManager").GetComponent<MinionArrayManager> ();
		
		if(GameObject.Find("AudioManager") != null)
			g_AudioManagerScript = GameObject.Find ("AudioManager").GetComponent<AudioManager> ();

		if(GameObject.Find("CameraManager") != null)
			g_CameraManagerScript = GameObject.Find ("CameraManager").GetComponent<CameraManagerGameScene> ();

		if(GameObject.Find("ArrayManager") != null)
			g_ArrayManagerScript = GameObject.Find ("ArrayManager").GetComponent<ArrayManager> ();

		if(GameObject.Find("MonsterArrayManager") != null)
			g_MonsterArrayManagerScript = GameObject.Find ("MonsterArrayManager").GetComponent<MonsterArrayManager> ();
		
		if(GameObject.Find("StageManager") != null)
			g_StageManagerScript = GameObject.Find ("StageManager").GetComponent<StageManager> ();

		if(GameObject.Find("ParticleManager") != null)
			g_ParticleManagerScript = GameObject.Find ("ParticleManager").GetComponent<ParticleManager> ();
		
		if(GameObject.Find("ItemManager") != null)
			g_ItemManagerScript = GameObject.Find ("ItemManager").GetComponent<ItemManager> ();

		// The name is matched exactly as ShereScreenManager. An object named any other way is not
		// found, and g_ShareScreenManagerScript stays null.
		if (GameObject.Find ("ShereScreenManager") != null)
			g_ShareScreenManagerScript = GameObject.Find ("ShereScreenManager").GetComponent<GeneralSharing> ();

		if (GameObject.Find ("PurchaserManager") != null)
			g_PurchaserManagerScript = GameObject.Find ("PurchaserManager").GetComponent<Purchaser> ();

		if(GameObject.Find("GameManager") != null)
			g_iOSGameCenterManagerScript = GameObject.Find ("GameManager").GetComponent<iOSGameCenterManager> ();

		if(GameObject.Find("AchievementManager") != null)
			g_AchievementManagerScript = GameObject.Find ("AchievementManager").GetComponent<AchievementManager> ();

		if(GameObject.Find("NotificationAndroid") != null)
			g_NotificationAndroidScript = GameObject.Find ("NotificationAndroid").GetComponent<NotificationAndroid> ();

		if(GameObject.Find("GooglePlayController") != null)
			g_GooglePlayControllerScript = GameObject.Find ("GooglePlayController").GetComponent<GooglePlayController> ();

		if(GameObject.Find("GameManager") != null)
			g_UnityAdManagerScript = GameObject.Find ("GameManager").GetComponent<UnityAdManager> ();
		
		if (GameObject.Find ("GameManager") != null)
			g_TapjoyManagerScript = GameObject.Find ("GameManager").GetComponent<TapjoyManager> ();
			
		if (GameObject.Find ("GoogleAdsManager") != null)
			g_GoogleAdsManagerScript = GameObject.Find ("GoogleAdsManager").GetComponent<GoogleAdsManager> ();
			

		// These last two lookups have no guard. GameManager and CapsuleManager must exist and be
		// active, or Awake throws here. That happens after the guarded managers are assigned but
		// before InitUI runs.
		g_FadingScript = GameObject.Find ("GameManager").GetComponent<Fading> ();
		g_CapsuleManagerScript = GameObject.Find ("CapsuleManager").GetComponent<CapsuleManager> ();

	}
	/// <summary>
	/// Puts the scene in its intro layout. The game-play, tutorial, result, popup, setting, alert
	/// and input panels are hidden, and the intro panels are shown. Every field it touches must be
	/// assigned in the inspector. An unassigned one throws UnassignedReferenceException and stops
	/// the rest of Awake, including InitThisData and InitAccount.
	/// </summary>
	void InitUI()
	{
		obj_GamePlay_UI.SetActive (false);
		obj_Tutorial_UI.SetActive (false);
		obj_Floor_Clear_Rank.SetActive (false);
		
		#region setting sratege
		// Dotween Scale => 0 으로 만든 이후에
		// 스테이지 클리어 Fail UI.Active(false) 만드는 방식으로
		obj_Stage_Fail.transform.DOScaleY (0, 0);
		obj_Stage_Fail.SetActive (false);
		#endregion
		obj_Ready.SetActive (false); //READY SET UI
		
		
		obj_Intro_UI.SetActive (true);
		obj_Intro_Btns_UI.SetActive(true);

		// The two purchase-key buttons start out as opposites: obj_Btn_PurchaseKey is shown and
		// obj_Btn_Normal_PurchaseKey is hidden.
		obj_Btn_PurchaseKey.SetActive (true);
		obj_Btn_Normal_PurchaseKey.SetActive (false);
		
		obj_Btn_Gacha_Play.SetActive (false);
		obj_Btn_Gacha_Sub.SetActive (false); // Setting 내에 Gacha 이미지로 대체됨 현재 
		
		obj_Game_Pause_UI.SetActive (false); 
		
		obj_Setting_UI.SetActive (false); //세팅
		obj_Credits_UI.SetActive (false); // 만든이 크레딧 오브젝트
		obj_FreeAd_UI.SetActive(false);
		obj_Purchase_Key_UI.SetActive(false);
		
		obj_Intro_Key_Set.SetActive (false);
		
		obj_Game_Popup_UI.SetActive (false);
		obj_Gacha_Popup_UI.SetActive (false);
		obj_Game_KeyPopup_UI.SetActive (false);
		
		
		obj_InputField_UI.SetActive (false);

		obj_iField_Nickname.SetActive(false);
		obj_iField_CouponNum.SetActive(false);

		obj_Alert_UI.SetActive (false);
		obj_Home_Pause_UI.SetActive (false);
		obj_NotConnect_Internet_UI.SetActive (false);
		obj_Tutorial_Boost.SetActive (false);
		obj_Preminum_Star.SetActive (false);

		obj_CrossPromotion_UI.SetActive (false);

		// The new markers are reset as the last step, after every panel above has its starting
		// state.
		TextNew (false,string.Empty , string.Empty);
		GachaRedNewIconActive();
		SettingNewIconActive( false ); 

	}

	/// <summary>
	/// Sets this scene's starting flags and counters and hooks the HTTP callback. The handler is
	/// added with += on a singleton, so the subscription stays until it is removed with -=. Each
	/// run of this method adds one more subscription.
	/// </summary>
	void InitThisData()
	{
		
		b_CanInputBtn = true;

		// 웹 리퀘스트를 하기 위해서 코루틴을 만들어서 처리하는 클래스를 구현했습니다.
		// 단일 접근을 위해서 WWWHelper를 싱글톤으로 정의했습니다.
		// Attaching to the singleton's event routes every response from WWWHelper to
		// OnHttpRequest. The http_id_* values are what tell those responses apart.
		WWWHelper.Instance.OnHttpRequest += OnHttpRequest;
		
		// Set with no check of the running platform, so this value is ANDROID on every device.
		platform = "ANDROID";
		
		SetIntroBtnsActive(true);
		
		f_PlayTermTime = 0;
		
		b_IsBoosting = false; // 섬광이동 init
		n_BoostCount = 0; // 섬광이동 사용 횟수 제한을 위한 init
		
		// 스테이지의 타임 관련 처리
		b_TimeZero = false;
		b_TimePause = false;
		b_TimeAlertAudioPlay = false;
		b_TimeAlertAlready = false;
		
		
		#region Game Pause Init
		//======================================================================================================================
		// 피그먼트 기반 블러를 총괄해서 조절해줌.
		n_BlurIterations = 2;
		f_BlurSize = 5;
		
		// Resets the count of deaths on the same floor, so each scene load starts counting from 0.
		n_SameFloorDeadCount = 0;
		
		//======================================================================================================================
		#endregion
		
		b_OnPopupUI = false;
		b_GamePlaying = false;
		b_NickName = false;
		b_CanPopupCrossPromotion = true;


		SeasonCharacterBtnAppear (false);
		
		b_suggetPurchasePreminumCharacter = false;
		
		#region TIME LIMIT INIT 
		
		b_AlertPopupOn = false;
		// Starts as done, not pending, so nothing waits on alert progress until something sets
		// this to false.
		b_AlertPrograssDone = true;
		
		b_PurchasedPreminumCharacter = false;
		
		b_InternetPopupOpen = false;
		
		b_TouchAchievementOnNotGoogleLogin = false;
		b_TouchLeaderboadOnNotGoogleLogin = false;
		
		// Clears b_SkipPause through its public setter.
		SetSkipPass (false);
		
		SetSwatBoostGage (1f);
		
		//======================================================================================================================
		#endregion

	}


	/// <summary>
	/// Chooses the account identity for this scene. If Social.localUser is authenticated, it takes
	/// the platform id and user name. Otherwise it makes a new random GUID in the default
	/// 36-character form of hyphen-separated hex groups. A new GUID is made on every Awake, so an
	/// unauthenticated player gets a different account_id each time the scene loads.
	/// </summary>
	void InitAccount(){

		if(UnityEngine.Social.localUser.authenticated)
		{
			account_id = UnityEngine.Social.localUser.id;
			account_name = UnityEngine.Social.localUser.userName;
		}
		else
		{
			account_id = System.Guid.NewGuid().ToString();
			// The name is the four-letter string "null", not a null reference, so a check for null
			// does not catch it.
			account_name = "null";
		}
	}
	
	
	/// <summary>
	/// Public setter for b_SkipPause. InitThisData calls it with false.
	/// </summary>
	public void SetSkipPass(bool state){
		b_SkipPause = state;
	}

	/// <summary>
	/// Writes the current call stack to the Unity log under "Stack Info:" and returns false on
	/// every call, whatever the connection state. The logged trace shows which caller asked.
	/// </summary>
	public bool GetInternetCheck()
	{
		// The StackTrace captures the frames of this call. Debug is qualified as UnityEngine.Debug
		// because the System.Diagnostics using also brings a Debug class into scope.
		StackTrace stackTrace = new StackTrace();
		UnityEngine.Debug.Log("Stack Info:" + stackTrace.ToString());
		return false;
	}
	
}
