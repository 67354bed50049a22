/*
 * Holds the game's shared numeric codes as compile-time constants: map tile kinds, touch events,
 * screen and game states, monster, item, particle and sound kinds, and shop names, plus a struct
 * holding one character's record. Codes of different kinds mostly sit in separate blocks of
 * thousands or hundreds, so a stray code of one kind matches no case of another. The later
 * sections add second names that equal earlier codes. Scripts that derive from this MonoBehaviour,
 * such as PlayerManager, can use every constant without naming the class.
 */
using UnityEngine;

/// <summary>
/// A subclass can sit on a GameObject as a component, but the constants are static and need no
/// instance, so _ConstData.GAME_STATE_PLAY works from any class.
/// </summary>
public class _ConstData : MonoBehaviour
{
    /// <summary>
    /// Tile kinds are grouped by tens: 1-3 are start, end and road, 11-13 items, 21-22 victims,
    /// 31-45 zombies, and 51-92 walls and barriers. Of the values 4 to 10, only 4 is used, by the
    /// forced-closed door code further down.
    /// </summary>
    public const int MAP_TILE_START                                                 = 1;
    public const int MAP_TILE_END                                                   = 2;
    public const int MAP_TILE_ROAD                                                  = 3;
    /// <summary>
    /// The item tiles 11-13 share no value with the ITEM_* item kinds, which start at 61110, so
    /// comparing a tile code directly with an item code never gives a match.
    /// </summary>
    public const int MAP_TILE_ITEM_COIN                                             = 11;
    public const int MAP_TILE_ITEM_WEAPON                                           = 12;
    public const int MAP_TILE_ITEM_CLOCK                                            = 13;
    /// <summary>
    /// The victim tiles take 21 and 22. Their second names, OFFICE_LADY and OFFICEMAN, are declared
    /// further down with the same values.
    /// </summary>
    public const int MAP_TILE_VICTIM_LADY_01                                        = 21;
    public const int MAP_TILE_VICTIM_MAN_01                                         = 22;
    public const int MAP_TILE_ZOMBIE_01                                             = 31;
    /// <summary>
    /// Each zombie family that has a facing takes four codes in a row, in the order left, up,
    /// right, down: half zombies 32-35, gas 36-39 and blood 42-45. The facing is the code minus the
    /// family's LEFT code; for example 44 - 42 = 2 means right.
    /// </summary>
    public const int MAP_TILE_ZOMBIE_HALF_LEFT                                      = 32;
    public const int MAP_TILE_ZOMBIE_HALF_UP                                        = 33;
    public const int MAP_TILE_ZOMBIE_HALF_RIGHT                                     = 34;
    public const int MAP_TILE_ZOMBIE_HALF_DOWN                                      = 35;
    public const int MAP_TILE_ZOMBIE_GAS_LEFT                                       = 36;
    public const int MAP_TILE_ZOMBIE_GAS_UP                                         = 37;
    public const int MAP_TILE_ZOMBIE_GAS_RIGHT                                      = 38;
    public const int MAP_TILE_ZOMBIE_GAS_DOWN                                       = 39;
    /// <summary>
    /// The blood family starts at 42, not 40. Because 40 and 41 are left free, the families are not
    /// evenly spaced, and each offset must be taken from that family's own LEFT code.
    /// </summary>
    public const int MAP_TILE_ZOMBIE_BLOOD_LEFT                                     = 42;
    public const int MAP_TILE_ZOMBIE_BLOOD_UP                                       = 43;
    public const int MAP_TILE_ZOMBIE_BLOOD_RIGHT                                    = 44;
    public const int MAP_TILE_ZOMBIE_BLOOD_DOWN                                     = 45;
    /// <summary>
    /// The walls follow a 3x3 digit pattern. The tens digit 5, 6 or 7 gives the front, middle or
    /// bottom row, and the units digit 1, 2 or 3 gives left, middle or right. So 51 is the left
    /// front corner, 73 the right bottom corner, and 62 the blank centre.
    /// </summary>
    public const int MAP_TILE_WALL_LEFT_FRONT_CORNER                                = 51;
    public const int MAP_TILE_WALL_FRONT_NORMAL_01                                  = 52;
    public const int MAP_TILE_WALL_RIGHT_FRONT_CORNER                               = 53;
    /// <summary>
    /// The barrier pieces fill the rest of the 50s at 54-58. By name, the desk is split into a left
    /// half, 55, and a right half, 56, with one code for each tile.
    /// </summary>
    public const int MAP_TILE_BARRIER_COUCH_1x1                                     = 54;
    public const int MAP_TILE_BARRIER_DESK_1x2_L                                    = 55;
    public const int MAP_TILE_BARRIER_DESK_1x2_R                                    = 56;
    public const int MAP_TILE_BARRIER_SCRAPS_1x1_01                                 = 57;
    public const int MAP_TILE_BARRIER_SCRAPS_1x1_02                                 = 58;
    public const int MAP_TILE_WALL_LEFT_NORMAL_01                                   = 61;
    public const int MAP_TILE_BLANK                                                 = 62;
    public const int MAP_TILE_WALL_RIGHT_NORMAL_01                                  = 63;
    public const int MAP_TILE_WALL_LEFT_BOTTOM_CORNER                               = 71;
    public const int MAP_TILE_WALL_BOTTOM_NORMAL                                    = 72;
    public const int MAP_TILE_WALL_RIGHT_BOTTOM_CORNER                              = 73;
    /// <summary>
    /// Codes 81-83 and 91-92 add square wall pieces and a front window. Identifiers are
    /// case-sensitive, so the Right_UP name must be written in exactly this mixed case.
    /// </summary>
    public const int MAP_TILE_WALL_SQUARE_LEFT_UP                                   = 81;
    public const int MAP_TILE_WALL_SQUARE_Right_UP                                  = 82;
    public const int MAP_TILE_WALL_FRONT_WINDOW_RIGHT                               = 83;
    public const int MAP_TILE_WALL_SQUARE_LEFT_DOWN                                 = 91;
    public const int MAP_TILE_WALL_SQUARE_RIGHT_DOWN                                = 92;

    /// <summary>
    /// Touch event codes 10001-10003 stand for press, release and move. They sit just below the
    /// ready states, which start at 10011, so the two groups never share a value.
    /// </summary>
    public const int TOUCH_POINTER_PRESS_EVENT                                      = 10001;
    public const int TOUCH_POINTER_RELEASE_EVENT                                    = 10002;
    public const int TOUCH_POINTER_MOVE_EVENT                                       = 10003;

    /// <summary>
    /// The ready-screen states take the four values 10011 through 10014.
    /// </summary>
    public const int READY_STATE_TITLE                                              = 10011;
    public const int READY_STATE_TITLE_END                                          = 10012;
    public const int READY_STATE_DEFAULT                                            = 10013;
    public const int READY_STATE_POPUP                                              = 10014;

    /// <summary>
    /// The game flow states form one unbroken block from 9006 to 9050. More follow further down at
    /// 9051-9054, 9101-9114 and 9201-9220, and no code here uses 9000-9005. START, ING and END
    /// names mark the phases of one step; for example, stage select goes 9006, 9007, 9008.
    /// </summary>
    public const int GAME_STATE_SELECT_STAGE_START                                  = 9006;
    public const int GAME_STATE_SELECT_STAGE_ING                                    = 9007;
    public const int GAME_STATE_SELECT_STAGE_END                                    = 9008;
    /// <summary>
    /// BLANK sits in the middle of the block at 9009. An int field that nothing has set reads 0,
    /// and 0 matches no GAME_STATE_* code at all.
    /// </summary>
    public const int GAME_STATE_BLANK                                               = 9009;
    public const int GAME_STATE_INTRO_START                                         = 9010;
    public const int GAME_STATE_INTRO_ING                                           = 9011;
    public const int GAME_STATE_INTRO_WAIT                                          = 9012;
    /// <summary>
    /// CHEARACTER is the identifier as spelled and must be written that way.
    /// GAME_STATE_CHOOSE_MINION_START, further down, is a second name for this same 9013.
    /// </summary>
    public const int GAME_STATE_CHEARACTER_SELECT_START                             = 9013;
    public const int GAME_STATE_CHEARACTER_SELECT_ING                               = 9014;
    public const int GAME_STATE_MAP_SELECT_START                                    = 9015;
    public const int GAME_STATE_MAP_SELECT_ING                                      = 9016;
    public const int GAME_STATE_TUTORIAL                                            = 9017;
    public const int GAME_STATE_READY                                               = 9018;
    public const int GAME_STATE_READY_END                                           = 9019;
    /// <summary>
    /// PLAY is 9020. PAUSE 9021 and HOME_PAUSE 9049 are separate values, so a check for one pause
    /// state does not cover the other.
    /// </summary>
    public const int GAME_STATE_PLAY                                                = 9020;
    public const int GAME_STATE_PAUSE                                               = 9021;
    public const int GAME_STATE_SUCCESS                                             = 9022;
    public const int GAME_STATE_OVER_START                                          = 9023;
    public const int GAME_STATE_OVER                                                = 9024;
    public const int GAME_STATE_LEVEL_UP                                            = 9025;
    public const int GAME_STATE_WAVE_CLEAR                                          = 9026;
    public const int GAME_STATE_CHARACTER_GACHA_START                               = 9027;
    public const int GAME_STATE_CHARACTER_GACHA_ING                                 = 9028;
    public const int GAME_STATE_CHARACTER_GACHA_END                                 = 9029;
    public const int GAME_STATE_RESTART                                             = 9030;
    public const int GAME_STATE_STAGE_CLEAR                                         = 9031;
    public const int GAME_STATE_STAGE_CLEAR_END                                     = 9032;
    public const int GAME_STATE_SETTING                                             = 9033;
    public const int GAME_STATE_PURCHASE_KEY                                        = 9034;
    public const int GAME_STATE_EVERY_PLAY                                          = 9035;
    public const int GAME_STATE_RANKING                                             = 9036;
    /// <summary>
    /// The popup states are 9037-9041 here, plus the video and coupon reward popups at 9047 and
    /// 9048.
    /// </summary>
    public const int GAME_STATE_POPUP_ON_MAIN                                       = 9037;
    public const int GAME_STATE_POPUP_ON_FAIL                                       = 9038;
    public const int GAME_STATE_POPUP_ON_MAIN_KEY                                   = 9039;
    public const int GAME_STATE_POPUP_ON_CROSSPROMOTION                             = 9040;
    public const int GAME_STATE_POPUP_ON_CREDITS									= 9041;
    public const int GAME_STATE_RANK_CHARACTER                                      = 9042;
    public const int GAME_STATE_SUGGEST_PREMINUM_CHARACTER                          = 9043;
    public const int GAME_STATE_FREE_AD                                             = 9044;
    public const int GAME_STATE_COUPON                                              = 9045;
    public const int GAME_STATE_ALERT                                               = 9046;
    public const int GAME_STATE_POPUP_ON_VIDEO_REWARD                               = 9047;
    public const int GAME_STATE_POPUP_ON_COUPON_REWARD                              = 9048;
    public const int GAME_STATE_HOME_PAUSE                                          = 9049;
    /// <summary>
    /// 9050 ends the first block, and GAME_STATE_BACK_TO_HOME below takes 9051. New states in this
    /// range have to start at 9055 so that they stay clear of 9051-9054.
    /// </summary>
    public const int GAME_STATE_INTERNET_POPUP_ON                                   = 9050;

    /// <summary>
    /// The monster states form one block, 10101-10118. START/ING/END triples split one action into
    /// phases, such as attack at 10114, 10115 and 10116. REMOVE 10106 and ING_REMOVE 10117 are
    /// different values.
    /// </summary>
    public const int MONSTER_STATE_BLANK                                            = 10101;
    public const int MONSTER_STATE_IDLE                                             = 10102;
    public const int MONSTER_STATE_CREATE                                           = 10103;
    public const int MONSTER_STATE_UP_DOWN_START                                    = 10104;
    public const int MONSTER_STATE_UP_DOWN_ING                                      = 10105;
    public const int MONSTER_STATE_REMOVE                                           = 10106;
    public const int MONSTER_STATE_MOVE                                             = 10107;
    public const int MONSTER_STATE_STAND_UP                                         = 10108;
    public const int MONSTER_STATE_SIT_DOWN                                         = 10109;
    public const int MONSTER_STATE_ATTACKED_START                                   = 10110;
    public const int MONSTER_STATE_ATTACKED_ING                                     = 10111;
    public const int MONSTER_STATE_TURN_LEFT                                        = 10112;
    public const int MONSTER_STATE_TURN_RIGHT                                       = 10113;
    public const int MONSTER_STATE_ATTACK_START                                     = 10114;
    public const int MONSTER_STATE_ATTACK_ING                                       = 10115;
    public const int MONSTER_STATE_ATTACK_END                                       = 10116;
    public const int MONSTER_STATE_ING_REMOVE                                       = 10117;
    public const int MONSTER_STATE_STEPPED                                          = 10118;

    /// <summary>
    /// The move directions run 11150-11155, with NULL first to mean no direction. They are ordered
    /// forward, right, back, left, while the zombie tile families run left, up, right, down, so
    /// converting between the two needs a lookup table rather than an added offset.
    /// </summary>
    public const int MOVE_DIRECTION_NULL                                            = 11150;
    public const int MOVE_DIRECTION_FORWARD                                         = 11151;
    public const int MOVE_DIRECTION_RIGHT                                           = 11152;
    public const int MOVE_DIRECTION_BACK                                            = 11153;
    public const int MOVE_DIRECTION_LEFT                                            = 11154;
    public const int MOVE_DIRECTION_BOTTOM                                          = 11155;

    /// <summary>
    /// The B_MANAGER_STATE codes are 20131-20133 and then 20169-20170. No code here uses the values
    /// in between.
    /// </summary>
    public const int B_MANAGER_STATE_IDLE                                           = 20131;
    public const int B_MANAGER_STATE_WAIT_MOVE                                      = 20132;
    public const int B_MANAGER_STATE_WAIT_MOVE_END                                  = 20133;
    public const int B_MANAGER_STATE_ADD_BLANK                                      = 20169;
    public const int B_MANAGER_STATE_REMOVE_LINE                                    = 20170;

    /// <summary>
    /// TYPE_WALL 50099 and TYPE_BLANK 50100 sit just below the first character code. A range test
    /// 50101 &lt;= code &lt;= 50138 therefore picks out exactly the 38 MINION_TYPE characters and
    /// leaves walls and blanks out.
    /// </summary>
    public const int TYPE_WALL                                                      = 50099;
    public const int TYPE_BLANK                                                     = 50100;
    /// <summary>
    /// The character codes run without gaps, so code - MINION_TYPE_SECURITY gives a zero-based
    /// index from 0 to 37; for example, MINION_TYPE_BASEBALL, 50128, gives 27. Inserting a code
    /// partway through the block would shift the index of every later character.
    /// </summary>
    public const int MINION_TYPE_SECURITY                                           = 50101;
    public const int MINION_TYPE_YELLOW                                             = 50102;
    public const int MINION_TYPE_RED                                                = 50103;
    public const int MINION_TYPE_BLUE                                               = 50104;
    public const int MINION_TYPE_GREEN                                              = 50105;
    public const int MINION_TYPE_ANGEL                                              = 50106;
    public const int MINION_TYPE_DEVIL                                              = 50107;
    public const int MINION_TYPE_CHAINSAWER                                         = 50108;
    public const int MINION_TYPE_MIGHTRANGER_BLACK                                  = 50109;
    public const int MINION_TYPE_MIGHTRANGER_BLUE                                   = 50110;
    public const int MINION_TYPE_MIGHTRANGER_PINK                                   = 50111;
    public const int MINION_TYPE_MIGHTRANGER_RED                                    = 50112;
    public const int MINION_TYPE_MIGHTRANGER_YELLOW                                 = 50113;
    public const int MINION_TYPE_PUTIN                                              = 50114;
    public const int MINION_TYPE_TRUMP                                              = 50115;
    public const int MINION_TYPE_OBAMA                                              = 50116;
    public const int MINION_TYPE_SUPREME                                            = 50117;
    public const int MINION_TYPE_RUNNER                                             = 50118;
    public const int MINION_TYPE_SKELLY                                             = 50119;
    public const int MINION_TYPE_FOOTBALLPLAYER                                     = 50120;
    public const int MINION_TYPE_LIBRE                                              = 50121;
    public const int MINION_TYPE_PEANUTMAN                                          = 50122;
    public const int MINION_TYPE_CHICKENMAN                                         = 50123;
    public const int MINION_TYPE_GOLDSKLLY                                          = 50124;
    public const int MINION_TYPE_MRSUSHI                                            = 50125;
    public const int MINION_TYPE_NACHOS                                             = 50126;
    public const int MINION_TYPE_NURSE                                              = 50127;
    public const int MINION_TYPE_BASEBALL                                           = 50128;
    public const int MINION_TYPE_ROADMAN                                            = 50129;
    public const int MINION_TYPE_CHEF                                               = 50130;
    public const int MINION_TYPE_MAN_OF_SKIN                                        = 50131;
    public const int MINION_TYPE_ASTRONAUT                                          = 50132;
    public const int MINION_TYPE_SUPERROBOT                                         = 50133;
    public const int MINION_TYPE_SWAT                                               = 50134;
    public const int MINION_TYPE_TIMBERMAN                                          = 50135;
    public const int MINION_TYPE_COLONEL                                            = 50136;
    public const int MINION_TYPE_POLICEMAN                                          = 50137;
    public const int MINION_TYPE_SAMURAI                                            = 50138;

    /// <summary>
    /// The survivors take 50500-50505, but the suffixes do not follow the values: OFFICELADY_01
    /// sits at 50502, so OFFICEMAN_02 is 50501 while OFFICEMAN_03 is 50503.
    /// </summary>
    public const int MINION_TYPE_SURVIVOR_OFFICEMAN_01                              = 50500;
    public const int MINION_TYPE_SURVIVOR_OFFICEMAN_02                              = 50501;
    public const int MINION_TYPE_SURVIVOR_OFFICELADY_01                             = 50502;
    public const int MINION_TYPE_SURVIVOR_OFFICEMAN_03                              = 50503;
    public const int MINION_TYPE_SURVIVOR_OFFICEMAN_04                              = 50504;
    public const int MINION_TYPE_SURVIVOR_OFFICEMAN_05                              = 50505;

    /// <summary>
    /// These are three standalone codes: a player-damage effect at 50200, a non-moving object kind
    /// at 51000 and a castle wall kind at 51112. None of them falls inside a neighbouring block.
    /// </summary>
    public const int EFFECT_DAMAGED_PLAYER                                          = 50200;
    public const int TYPE_NOT_MOVE_OBJ                                              = 51000;
    public const int TYPE_CASTLE_WALL                                               = 51112;

    /// <summary>
    /// The forest map, forest monster and boss codes end in the same two digits for each animal:
    /// frog 13, owl 14, deer 15, wolf 16, bear 17 and octo 18. A map code plus 100 is the matching
    /// monster type, and plus 1900 the matching boss; for example MAP_FOREST_WOLF 51216 + 100 =
    /// 51316, and + 1900 = 53116.
    /// </summary>
    public const int MAP_FOREST_FROG                                                = 51213;
    public const int MAP_FOREST_OWL                                                 = 51214;
    public const int MAP_FOREST_DEER                                                = 51215;
    public const int MAP_FOREST_WOLF                                                = 51216;
    public const int MAP_FOREST_BEAR                                                = 51217;
    public const int MAP_ICE_OCTO                                                   = 51218;

    /// <summary>
    /// Past the octo at 51318, this block goes on with the chicken and the zombie kinds at
    /// 51319-51324. For these the +1900 rule does not hold: 51320 + 1900 lands on 53220, the middle
    /// monster HEART.
    /// </summary>
    public const int FOREST_MONSTER_TYPE_SPRING_FROG                                = 51313;
    public const int FOREST_MONSTER_TYPE_SPRING_OWL                                 = 51314;
    public const int FOREST_MONSTER_TYPE_SPRING_DEER                                = 51315;
    public const int FOREST_MONSTER_TYPE_SPRING_WOLF                                = 51316;
    public const int FOREST_MONSTER_TYPE_SPRING_BEAR                                = 51317;
    public const int MONSTER_TYPE_FIX_OCTO                                          = 51318;
    public const int MONSTER_TYPE_CHICKEN                                           = 51319;
    public const int MONSTER_TYPE_STAND_ZOMBIE_01                                   = 51320;
    public const int MONSTER_TYPE_STAND_ZOMBIE_02                                   = 51321;
    public const int MONSTER_TYPE_HALF_ZOMBIE                                       = 51322;
    public const int MONSTER_TYPE_GAS_ZOMBIE                                        = 51323;
    public const int MONSTER_TYPE_BLOOD_ZOMBIE                                      = 51324;

    /// <summary>
    /// The particle kinds are one unbroken run of 22 codes, 52101-52122.
    /// </summary>
    public const int PARTICLE_HIT_RAINBOW_01                                        = 52101;
    public const int PARTICLE_RED_WAVE_EXPLOSION                                    = 52102;
    public const int PARTICLE_SMOKE_ON_GROUND                                       = 52103;
    public const int PARTICLE_BLUE_ICE_AIR									        = 52104;
    public const int PARTICLE_FLAME_ROUND                                           = 52105;
    public const int PARTICLE_BLACK_EXPLOSION_SMALL                                 = 52106;
    public const int PARTICLE_DIZZY                                                 = 52107;
    public const int PARTICLE_CARTOON_GAS                                           = 52108;
    public const int PARTICLE_CARTOON_SMALL_GAS                                     = 52109;
    public const int PARTICLE_BLOOD_SPLATTER                                        = 52110;
    public const int PARTICLE_SMOKE_PUFF                                            = 52111;
    public const int PARTICLE_BLUE_BLOOD_SPLATTER                                   = 52112;
    public const int PARTICLE_BLUE_FLAME_ROUND                                      = 52113;
    public const int PARTICLE_SPARKLING                                             = 52114;
    public const int PARTICLE_CHAINSAW_FLAMES                                       = 52115;
    public const int PARTICLE_DUST_LOOP                                             = 52116;
    public const int PARTICLE_MUZZLE_FLASH                                          = 52117;
    public const int PARTICLE_BLOOD_ACID                                            = 52118;
    public const int PARTICLE_GACHA_FIREWORK                                        = 52119;
    public const int PARTICLE_SAKURA                                                = 52120;
    public const int PARTICLE_ROBOT_BOOST                                           = 52121;
    public const int PARTICLE_MANOFSKIN_BOOST                                       = 52122;

    /// <summary>
    /// The boss codes 53113-53118 use the same animal endings as the forest map and monster codes
    /// above.
    /// </summary>
    public const int BOSS_MONSTER_TYPE_WALK_FROG                                    = 53113;
    public const int BOSS_MONSTER_TYPE_WALK_OWL                                     = 53114;
    public const int BOSS_MONSTER_TYPE_WALK_DEER                                    = 53115;
    public const int BOSS_MONSTER_TYPE_WALK_WOLF                                    = 53116;
    public const int BOSS_MONSTER_TYPE_WALK_BEAR                                    = 53117;
    public const int BOSS_MONSTER_TYPE_OCTO                                         = 53118;
    
    /// <summary>
    /// The middle monsters start with the zombie at 53211, which pushes each animal one place
    /// further on than in the boss block. The frog is 53212 here but 53113 as a boss, so the
    /// animal-ending rule does not carry over to this block.
    /// </summary>
    public const int MIDDLE_MONSTER_TYPE_ZOMBIE_WALK                                = 53211;
    public const int MIDDLE_MONSTER_TYPE_FROG_WALK                                  = 53212;
    public const int MIDDLE_MONSTER_TYPE_OWL_WALK                                   = 53213;
    public const int MIDDLE_MONSTER_TYPE_DEER_WALK                                  = 53214;
    public const int MIDDLE_MONSTER_TYPE_WOLF_WALK                                  = 53215;
    public const int MIDDLE_MONSTER_TYPE_BEAR_WALK                                  = 53216;
    public const int MIDDLE_MONSTER_TYPE_CLOVER                                     = 53217;
    public const int MIDDLE_MONSTER_TYPE_SPADE                                      = 53218;
    public const int MIDDLE_MONSTER_TYPE_DIAMOND                                    = 53219;
    public const int MIDDLE_MONSTER_TYPE_HEART                                      = 53220;
    
    /// <summary>
    /// The sound effects declared here run unbroken from 55101 to 55127. None of them falls in the
    /// separate TYPE_AUDIO hundred further down.
    /// </summary>
    public const int AUDIO_EFFECT_PLAYER_TURN                                       = 55101;
    public const int AUDIO_EFFECT_TIME_COUNTDOWN                                    = 55102;
    public const int AUDIO_EFFECT_TAKE_VICTIM                                       = 55103;
    public const int AUDIO_EFFECT_PLAYER_DYING                                      = 55104;
    public const int AUDIO_EFFECT_OPEN_DOOR                                         = 55105;
    public const int AUDIO_EFFECT_LEVEL_UP                                          = 55106;
    public const int AUDIO_EFFECT_GET_COIN                                          = 55107;
    public const int AUDIO_EFFECT_ZOMBIE_DIE                                        = 55108;
    public const int AUDIO_EFFECT_VICTIM_MALE_SAVE                                  = 55109;
    public const int AUDIO_EFFECT_VICTIM_EXIT                                       = 55110;
    public const int AUDIO_EFFECT_FLOOR_MOVE                                        = 55111;
    public const int AUDIO_EFFECT_BOOST                                             = 55112;
    public const int AUDIO_EFFECT_MACHINE_PLAYING									= 55113;
    public const int AUDIO_EFFECT_MACHINE_WINNING									            = 55114;
    public const int AUDIO_EFFECT_ZOMBIE_EAT                                        = 55115;
    public const int AUDIO_EFFECT_SLASH                                             = 55116;
    public const int AUDIO_EFFECT_ZOMBIE_STEPPED                                    = 55117;
    public const int AUDIO_EFFECT_BUTTON                                            = 55118;
    public const int AUDIO_EFFECT_BUTTON_ALERT                                      = 55119;
    public const int AUDIO_EFFECT_COIN_DROP                                         = 55120;
    public const int AUDIO_EFFECT_OPEN_CHAIN_LOCKER                                 = 55121;
    public const int AUDIO_EFFECT_VICTIM_FEMALE_SAVE                                = 55122;
    public const int AUDIO_EFFECT_SHOOT_GUN                                         = 55123;
    public const int AUDIO_EFFECT_ELEVATOR_BELL                                     = 55124;
    public const int AUDIO_EFFECT_ELEVATOR_OPEN_DOOR                                = 55125;
    public const int AUDIO_EFFECT_CHAINSAW                                          = 55126;
    public const int AUDIO_EFFECT_DRUM                                              = 55127;

    /// <summary>
    /// The item kinds run 61110-61117, with the key at 61111 between the axe and the bat. A range
    /// test over 61110-61117 therefore matches the key along with the weapons and ammunition. The
    /// coin further down continues the run at 61118.
    /// </summary>
    public const int ITEM_WEAPON_AXE                                                = 61110;
    public const int ITEM_KEY                                                       = 61111;   //열쇠
    public const int ITEM_WEAPON_BAT                                                = 61112;
    public const int ITEM_WEAPON_KATANA                                             = 61113;
    public const int ITEM_WEAPON_CHAINSAW                                           = 61114;
    public const int ITEM_SHOTGUN_BULLET                                            = 61115;
    public const int ITEM_BEAMSAVOR                                                 = 61116;
    public const int ITEM_AMMOBOX                                                   = 61117;

    /// <summary>
    /// The item states are 61210-61214, one hundred above the item kinds, so an item kind and an
    /// item state never share a value.
    /// </summary>
    public const int ITEM_STATE_CREATE                                              = 61210;
    public const int ITEM_STATE_ON_GROUND                                           = 61211;
    public const int ITEM_STATE_TAKE                                                = 61212;
    public const int ITEM_STATE_BLANK                                               = 61213;
    public const int ITEM_STATE_MOVE_BULLET											= 61214;

    /// <summary>
    /// FLOOR_NUM_n is 61310 + n, so the digit can be read back as code - FLOOR_NUM_0; for example
    /// 61317 - 61310 = 7. FLOOR_NUM_9, 61319, is the last digit code.
    /// </summary>
    public const int FLOOR_NUM_0                                                    = 61310;
    public const int FLOOR_NUM_1                                                    = 61311;
    public const int FLOOR_NUM_2                                                    = 61312;
    public const int FLOOR_NUM_3                                                    = 61313;
    public const int FLOOR_NUM_4                                                    = 61314;
    public const int FLOOR_NUM_5                                                    = 61315;
    public const int FLOOR_NUM_6                                                    = 61316;
    public const int FLOOR_NUM_7                                                    = 61317;
    public const int FLOOR_NUM_8                                                    = 61318;
    public const int FLOOR_NUM_9                                                    = 61319;
	/// <summary>
	/// The floor lock and unlock codes start at 61410, a hundred above the digits, so none of them
	/// can be read as a floor digit.
	/// </summary>
	public const int FLOOR_LOCK												        = 61410;
    public const int FLOOR_UNLOCK_PLAYING										    = 61411;
	public const int FLOOR_UNLOCK_CLEAR											    = 61412;
	
	/// <summary>
	/// LOCK_STATE_IDLE and LOCK_STATE_UNLOCK, 70001 and 70002, are a separate pair and share no
	/// value with the FLOOR_* lock codes.
	/// </summary>
	public const int LOCK_STATE_IDLE											    = 70001;
	public const int LOCK_STATE_UNLOCK											    = 70002;

    /// <summary>
    /// MAP_FOREST is the only six-digit code here, 900001, which keeps it outside every other
    /// block.
    /// </summary>
    public const int MAP_FOREST                                                     = 900001;

    /// <summary>
    /// Tile codes under the names the map loader uses, joined to the codes above. The closed exit
    /// door gets a code of its own that no map file holds.
    /// </summary>
    public const int MAP_TILE_MINION_EMPTY                                          = 0;
    /// <summary>
    /// The empty code 0 is also what every element of a newly created int array holds, so a cell
    /// nobody has filled reads as empty. Because these second names equal existing values, a switch
    /// cannot list both as cases: MAP_TILE_END beside MAP_TILE_NORMAL_EXITDOOR is rejected as a
    /// duplicate label.
    /// </summary>
    public const int MAP_TILE_NORMAL_EXITDOOR                                       = MAP_TILE_END;
    public const int MAP_TILE_FLOOR                                                 = MAP_TILE_ROAD;
    /// <summary>
    /// The forced-closed door takes 4, the only value between the road at 3 and the item tiles at
    /// 11 that any code here uses.
    /// </summary>
    public const int MAP_TILE_FORCECLOSE_EXITDOOR                                   = 4;
    public const int MAP_TILE_WEAPONITEM                                            = MAP_TILE_ITEM_WEAPON;
    public const int MAP_TILE_VICTIM_OFFICE_LADY                                    = MAP_TILE_VICTIM_LADY_01;
    public const int MAP_TILE_VICTIM_OFFICEMAN                                      = MAP_TILE_VICTIM_MAN_01;
    public const int MAP_TILE_ZOMBIE_NORMAL                                         = MAP_TILE_ZOMBIE_01;
    /// <summary>
    /// Only up and down get new words, FRONT and BACK. The half family then reads left 32, front
    /// 33, right 34, back 35 under the mixed names.
    /// </summary>
    public const int MAP_TILE_ZOMBIE_HALF_FRONT                                     = MAP_TILE_ZOMBIE_HALF_UP;
    public const int MAP_TILE_ZOMBIE_HALF_BACK                                      = MAP_TILE_ZOMBIE_HALF_DOWN;
    /// <summary>
    /// The GAS_CHEF and BLOOD_ATTACK names cover all four facings in the same left, up, right, down
    /// order, so the code minus the family's LEFT name still gives 0 to 3.
    /// </summary>
    public const int MAP_TILE_ZOMBIE_GAS_CHEF_LEFT                                  = MAP_TILE_ZOMBIE_GAS_LEFT;
    public const int MAP_TILE_ZOMBIE_GAS_CHEF_FRONT                                 = MAP_TILE_ZOMBIE_GAS_UP;
    public const int MAP_TILE_ZOMBIE_GAS_CHEF_RIGHT                                 = MAP_TILE_ZOMBIE_GAS_RIGHT;
    public const int MAP_TILE_ZOMBIE_GAS_CHEF_BACK                                  = MAP_TILE_ZOMBIE_GAS_DOWN;
    public const int MAP_TILE_ZOMBIE_BLOOD_ATTACK_LEFT                              = MAP_TILE_ZOMBIE_BLOOD_LEFT;
    public const int MAP_TILE_ZOMBIE_BLOOD_ATTACK_FRONT                             = MAP_TILE_ZOMBIE_BLOOD_UP;
    public const int MAP_TILE_ZOMBIE_BLOOD_ATTACK_RIGHT                             = MAP_TILE_ZOMBIE_BLOOD_RIGHT;
    public const int MAP_TILE_ZOMBIE_BLOOD_ATTACK_BACK                              = MAP_TILE_ZOMBIE_BLOOD_DOWN;
    /// <summary>
    /// Wall codes start at the left front corner; the blank tile is the solid block.
    /// </summary>
    public const int MAP_TIME_WALL                                                  = MAP_TILE_WALL_LEFT_FRONT_CORNER;
    /// <summary>
    /// MAP_TILE_BLOCK, MAP_TILE_BLANK and the centre of the wall digit pattern are all the one
    /// value 62. MAP_TIME_WALL, above, equals only 51, so testing equality with it matches only the
    /// left front corner and no other wall.
    /// </summary>
    public const int MAP_TILE_BLOCK                                                 = MAP_TILE_BLANK;

    /// <summary>
    /// Other states some screens name; each has its own code unless it is one of the states above.
    /// </summary>
    public const int GAME_STATE_CHOOSE_MINION_START                                 = GAME_STATE_CHEARACTER_SELECT_START;
    /// <summary>
    /// RANK equals RANKING, 9036, and SEASON_CHARACTER_GACHA equals RANK_CHARACTER, 9042. Setting
    /// either name sets the same state, so a check on the value cannot tell which name was used.
    /// </summary>
    public const int GAME_STATE_RANK                                                = GAME_STATE_RANKING;
    public const int GAME_STATE_SEASON_CHARACTER_GACHA                              = GAME_STATE_RANK_CHARACTER;
    /// <summary>
    /// These four new states continue straight on from INTERNET_POPUP_ON at 9050.
    /// </summary>
    public const int GAME_STATE_BACK_TO_HOME                                        = 9051;
    public const int GAME_STATE_CHOOSE_MINION_DONE                                  = 9052;
    public const int GAME_STATE_FAIL_CHECKED                                        = 9053;
    /// <summary>
    /// RESTART_STAGE, 9054, is a different value from GAME_STATE_RESTART, 9030, so each needs its
    /// own case.
    /// </summary>
    public const int GAME_STATE_RESTART_STAGE                                       = 9054;

    /// <summary>
    /// The intro sub-states take their own hundred, 9101-9114, and never equal the
    /// GAME_STATE_INTRO_* codes 9010-9012 in the main block. DICEROLLBLE and DEMOSTARTING are the
    /// identifiers exactly as spelled.
    /// </summary>
    public const int GAME_STATE_INTRO_CHECK_LIGHTING_MOVEMENT                       = 9101;
    public const int GAME_STATE_INTRO_DEMOSTARTING                                  = 9102;
    public const int GAME_STATE_INTRO_DEMOING                                       = 9103;
    public const int GAME_STATE_INTRO_DEMOSTARTED                                   = 9104;
    public const int GAME_STATE_INTRO_DICEROLLBLE                                   = 9105;
    public const int GAME_STATE_INTRO_ENDDEMO                                       = 9106;
    public const int GAME_STATE_INTRO_HEADING                                       = 9107;
    public const int GAME_STATE_INTRO_ENDDEMOSTARTING                               = 9108;
    public const int GAME_STATE_INTRO_ENDHEADING                                    = 9109;
    public const int GAME_STATE_INTRO_TALKINGINDOOR                                 = 9110;
    public const int GAME_STATE_INTRO_ENDDEMOED                                     = 9111;
    public const int GAME_STATE_INTRO_STAGESELECT_INITING                           = 9112;
    public const int GAME_STATE_INTRO_STAGESELECT                                   = 9113;
    public const int GAME_STATE_INTRO_STAGEWAIT                                     = 9114;

    /// <summary>
    /// The screen states use a third hundred, 9201-9220. LOADING 9201 and LOADING2 9207 are
    /// separate values.
    /// </summary>
    public const int GAME_STATE_LOADING                                             = 9201;
    public const int GAME_STATE_TITLE                                               = 9202;
    public const int GAME_STATE_OPTIONPOPUP                                         = 9203;
    public const int GAME_STATE_STATUSPOPUP                                         = 9204;
    public const int GAME_STATE_EXITPOPUP                                           = 9205;
    public const int GAME_STATE_HOME                                                = 9206;
    public const int GAME_STATE_LOADING2                                            = 9207;
    public const int GAME_STATE_SHOPPOPUP                                           = 9208;
    public const int GAME_STATE_GETPLAYERINFO                                       = 9209;
    public const int GAME_STATE_MENU                                                = 9210;
    public const int GAME_STATE_LOADING_MYPLANET                                    = 9211;
    public const int GAME_STATE_RESOURCEPOPUP                                       = 9212;
    public const int GAME_STATE_LOBBY                                               = 9213;
    public const int GAME_STATE_MYPLANET                                            = 9214;
    public const int GAME_STATE_GACHA                                               = 9215;
    public const int GAME_STATE_NOTICE_POPUP                                        = 9216;
    public const int GAME_STATE_JOINPOPUP                                           = 9217;
    public const int GAME_STATE_ENTERPOPUP                                          = 9218;
    public const int GAME_STATE_RESETPOPUP                                          = 9219;
    public const int GAME_STATE_GETFREEPOPUP                                        = 9220;

    /// <summary>
    /// Zombie animator states and the knocked-down state.
    /// </summary>
    public const int MONSTER_ANI_STATE_STANDUP                                      = 10201;
    /// <summary>
    /// The animator states run 10201-10206, a hundred above the monster states, so passing one
    /// where a MONSTER_STATE_* code is expected matches none of those codes.
    /// </summary>
    public const int MONSTER_ANI_STATE_ENCOUNT                                      = 10202;
    public const int MONSTER_ANI_STATE_CW                                           = 10203;
    public const int MONSTER_ANI_STATE_CCW                                          = 10204;
    public const int MONSTER_ANI_STATE_MOVE                                         = 10205;
    public const int MONSTER_ANI_STATE_SIT                                          = 10206;
    /// <summary>
    /// MONSTER_STATE_SIT is the sit-down state, 10109, under a shorter name. It is not the animator
    /// code MONSTER_ANI_STATE_SIT, which is 10206.
    /// </summary>
    public const int MONSTER_STATE_SIT                                              = MONSTER_STATE_SIT_DOWN;

    /// <summary>
    /// The zombie character codes 50601-50604 lie above every MINION_TYPE character, so the
    /// 50101-50138 range test leaves them out. CHARACTER_RO_030 takes 50699 at the end of this
    /// hundred.
    /// </summary>
    public const int MINION_TYPE_MONSTER_ZOMBIE_MALE_01                             = 50601;
    public const int MINION_TYPE_MONSTER_ZOMBIE_MALE_02                             = 50602;
    public const int MINION_TYPE_MONSTER_ZOMBIE_FEMALE_01                           = 50603;
    public const int MINION_TYPE_MONSTER_ZOMBIE_FEMALE_02                           = 50604;
    public const int CHARACTER_RO_030                                               = 50699;

    /// <summary>
    /// The weapon carriers under their other names, one to one with the characters above: the
    /// chainsawer has the chainsaw, the baseball player the bat, the SWAT the ammo box, the robot
    /// the beam saber, and every other character the axe.
    /// </summary>
    public const int SUPER_01_1                                                     = MINION_TYPE_SECURITY;
    /// <summary>
    /// Each name is only an alias: comparing a code with NASOLJANG_LEVEL_1 is the same test as
    /// comparing it with MINION_TYPE_YELLOW, 50102. The LEVEL, BOOST and SEC parts of the names
    /// form no numeric pattern; NASOLJANG_LEVEL_1_BOOST is 50111 and NASOLJANG_LEVEL_1_SEC is
    /// 50119.
    /// </summary>
    public const int NASOLJANG_LEVEL_1                                              = MINION_TYPE_YELLOW;
    public const int ROCKERPUNCH_LEVEL_1                                            = MINION_TYPE_RED;
    public const int KINGKAROTT_LEVEL_1                                             = MINION_TYPE_BLUE;
    public const int DUMBBRON_LEVEL_1                                               = MINION_TYPE_GREEN;
    public const int CAPSHIELD_LEVEL_1                                              = MINION_TYPE_ANGEL;
    public const int THONGHAMMER_LEVEL_1                                            = MINION_TYPE_DEVIL;
    public const int CHAINSAW_LEVEL_1                                               = MINION_TYPE_CHAINSAWER;
    public const int INCREDIBLEM_LEVEL_1                                            = MINION_TYPE_MIGHTRANGER_BLACK;
    public const int AQUABOY_LEVEL_1                                                = MINION_TYPE_MIGHTRANGER_BLUE;
    public const int NASOLJANG_LEVEL_1_BOOST                                        = MINION_TYPE_MIGHTRANGER_PINK;
    public const int ROCKERPUNCH_LEVEL_1_BOOST                                      = MINION_TYPE_MIGHTRANGER_RED;
    public const int KINGKAROTT_LEVEL_1_BOOST                                       = MINION_TYPE_MIGHTRANGER_YELLOW;
    public const int DUMBBRON_LEVEL_1_BOOST                                         = MINION_TYPE_PUTIN;
    public const int CAPSHIELD_LEVEL_1_BOOST                                        = MINION_TYPE_TRUMP;
    public const int THONGHAMMER_LEVEL_1_BOOST                                      = MINION_TYPE_OBAMA;
    public const int INCREDIBLEM_LEVEL_1_BOOST                                      = MINION_TYPE_SUPREME;
    public const int AQUABOY_LEVEL_1_BOOST                                          = MINION_TYPE_RUNNER;
    public const int NASOLJANG_LEVEL_1_SEC                                          = MINION_TYPE_SKELLY;
    public const int ROCKERPUNCH_LEVEL_1_SEC                                        = MINION_TYPE_FOOTBALLPLAYER;
    public const int KINGKAROTT_LEVEL_1_SEC                                         = MINION_TYPE_LIBRE;
    public const int DUMBBRON_LEVEL_1_SEC                                           = MINION_TYPE_PEANUTMAN;
    public const int CAPSHIELD_LEVEL_1_SEC                                          = MINION_TYPE_CHICKENMAN;
    public const int THONGHAMMER_LEVEL_1_SEC                                        = MINION_TYPE_GOLDSKLLY;
    public const int INCREDIBLEM_LEVEL_1_SEC                                        = MINION_TYPE_MRSUSHI;
    public const int AQUABOY_LEVEL_1_SEC                                            = MINION_TYPE_NACHOS;
    public const int NASOLJANG_LEVEL_1_BOOST_SEC                                    = MINION_TYPE_NURSE;
    /// <summary>
    /// BAT_LEVEL_1 breaks into the BOOST_SEC names at 50128, so those names are not contiguous:
    /// NASOLJANG's is 50127 and ROCKERPUNCH's is 50129.
    /// </summary>
    public const int BAT_LEVEL_1                                                    = MINION_TYPE_BASEBALL;
    public const int ROCKERPUNCH_LEVEL_1_BOOST_SEC                                  = MINION_TYPE_ROADMAN;
    public const int KINGKAROTT_LEVEL_1_BOOST_SEC                                   = MINION_TYPE_CHEF;
    public const int DUMBBRON_LEVEL_1_BOOST_SEC                                     = MINION_TYPE_MAN_OF_SKIN;
    public const int CAPSHIELD_LEVEL_1_BOOST_SEC                                    = MINION_TYPE_ASTRONAUT;
    /// <summary>
    /// In the same way, BEAMSAVOR_LEVEL_1, 50133, and SMOKEMAN_LEVEL_1, 50134, sit between the
    /// BOOST_SEC names of CAPSHIELD, 50132, and THONGHAMMER, 50135.
    /// </summary>
    public const int BEAMSAVOR_LEVEL_1                                              = MINION_TYPE_SUPERROBOT;
    public const int SMOKEMAN_LEVEL_1                                               = MINION_TYPE_SWAT;
    public const int THONGHAMMER_LEVEL_1_BOOST_SEC                                  = MINION_TYPE_TIMBERMAN;
    public const int INCREDIBLEM_LEVEL_1_BOOST_SEC                                  = MINION_TYPE_COLONEL;
    public const int AQUABOY_LEVEL_1_BOOST_SEC                                      = MINION_TYPE_POLICEMAN;
    /// <summary>
    /// LUSTER_LEVEL_1 closes the list at 50138, the same value as MINION_TYPE_SAMURAI, the last
    /// character code.
    /// </summary>
    public const int LUSTER_LEVEL_1                                                 = MINION_TYPE_SAMURAI;

    /// <summary>
    /// The coin has its own item code; the flying reward key is the key item.
    /// </summary>
    public const int ITEM_COIN                                                      = 61118;
    /// <summary>
    /// ITEM_KEY_STATE is 61111, an item kind, and lies outside the ITEM_STATE_* block 61210-61214.
    /// Comparing it with any item state therefore never gives a match.
    /// </summary>
    public const int ITEM_KEY_STATE                                                 = ITEM_KEY;

    /// <summary>
    /// Sound codes AudioManager plays: the four that are this game's sounds are joined to their
    /// AUDIO_EFFECT_* code, the others have codes of their own that no caller passes.
    /// </summary>
    public const int TYPE_AUDIO_PLAYER_TURN                                         = AUDIO_EFFECT_PLAYER_TURN;
    /// <summary>
    /// Because these four equal AUDIO_EFFECT codes, asking for TYPE_AUDIO_VICTIM_OUT or for
    /// AUDIO_EFFECT_VICTIM_EXIT is the same request, 55110.
    /// </summary>
    public const int TYPE_AUDIO_TIMECOUNTDOWN                                       = AUDIO_EFFECT_TIME_COUNTDOWN;
    public const int TYPE_AUDIO_PLAYER_DYING                                        = AUDIO_EFFECT_PLAYER_DYING;
    public const int TYPE_AUDIO_VICTIM_OUT                                          = AUDIO_EFFECT_VICTIM_EXIT;
    /// <summary>
    /// The remaining TYPE_AUDIO codes take 55301-55323, a separate hundred from the AUDIO_EFFECT
    /// run, so the two sets never share a value. TYPE_AUDIO1_GAME_OVER_FALL keeps the digit in its
    /// name.
    /// </summary>
    public const int TYPE_AUDIO_NEW_TURN                                            = 55301;
    public const int TYPE_AUDIO_CAP_DROP                                            = 55302;
    public const int TYPE_AUDIO_FRUIT_BURST                                         = 55303;
    public const int TYPE_AUDIO_FRUIT_BURST_NOTING                                  = 55304;
    public const int TYPE_AUDIO_VICTIM_ROPE_SPARK                                   = 55305;
    public const int TYPE_AUDIO_DYNAMITE_FALL                                       = 55306;
    public const int TYPE_AUDIO_DYNAMITE_EXPLOSION                                  = 55307;
    public const int TYPE_AUDIO_BOX_ROPE_SPARK                                      = 55308;
    public const int TYPE_AUDIO_BOX_OUT                                             = 55309;
    public const int TYPE_AUDIO_LEVER_ROPE_SPARK                                    = 55310;
    public const int TYPE_AUDIO_LEVER_UP                                            = 55311;
    public const int TYPE_AUDIO_LEVER_DOWN                                          = 55312;
    public const int TYPE_AUDIO_SPRING_ROPE_SPARK                                   = 55313;
    public const int TYPE_AUDIO_SPRING_SLIDE                                        = 55314;
    public const int TYPE_AUDIO_SPRING_BOUNS                                        = 55315;
    public const int TYPE_AUDIO_BEAR_MALICE                                         = 55316;
    public const int TYPE_AUDIO_BEAR_HOWL                                           = 55317;
    public const int TYPE_AUDIO_BEAR_CATCH                                          = 55318;
    public const int TYPE_AUDIO_BEAR_FAIL                                           = 55319;
    public const int TYPE_AUDIO_BEAR_SMARTING                                       = 55320;
    public const int TYPE_AUDIO_GAME_OVER_PUSH_OUT                                  = 55321;
    public const int TYPE_AUDIO1_GAME_OVER_FALL                                     = 55322;
    public const int TYPE_AUDIO_GAME_OVER_VICTORY                                   = 55323;
    /// <summary>
    /// These two are declared after the TYPE_AUDIO block but carry on the AUDIO_EFFECT numbering,
    /// straight after DRUM at 55127.
    /// </summary>
    public const int AUDIO_EFFECT_GAME_START                                        = 55128;
    public const int AUDIO_EFFECT_REGARE                                            = 55129;

    /// <summary>
    /// Scene build indexes, managed modes, top-bar and water states, popup kinds and the camera
    /// size of the gacha.
    /// </summary>
    public const int GAME_SETTING_SCENE                                             = 2;
    /// <summary>
    /// These small codes reuse the values 1 to 4 across unrelated groups; GAME_SETTING_SCENE,
    /// MANAGE_STAGE and MAP_TILE_END are all 2. The value alone therefore does not show which group
    /// a number came from.
    /// </summary>
    public const int MOVE_TO_TITLE_SCENE                                            = 1;
    public const int MOVE_TO_INGAME_SCENE                                           = 1;
    /// <summary>
    /// The managed modes count 1, 2, 3 for home, stage and infinite stage.
    /// </summary>
    public const int MANAGE_HOME                                                    = 1;
    public const int MANAGE_STAGE                                                   = 2;
    public const int MANAGE_STAGE_INFINITY                                          = 3;
    public const int FOUNT_STATE_ON                                                 = 1;
    public const int RECORD_STATE_ON                                                = 1;
    /// <summary>
    /// ON and ON_FREE are two separate on-states, 1 and 2. WATERFALL_STEP_IDLE is 0, the value an
    /// int field holds before anything sets it.
    /// </summary>
    public const int RECORD_STATE_ON_FREE                                           = 2;
    public const int WATERFALL_STEP_IDLE                                            = 0;
    /// <summary>
    /// The popup UI kinds run 1 to 4. GAME_POPUP_TYPE_PROGRESS is 2, the same value as
    /// POPUP_UI_GACHA, though the two belong to different groups.
    /// </summary>
    public const int POPUP_UI_GAME                                                  = 1;
    public const int POPUP_UI_GACHA                                                 = 2;
    public const int POPUP_UI_GUESS_PREMINUM                                        = 3;
    public const int POPUP_UI_GACHA_AD                                              = 4;
    public const int GAME_POPUP_TYPE_PROGRESS                                       = 2;
    /// <summary>
    /// This is the only float constant here. Assigning it to an int needs an explicit cast, and
    /// that cast would cut 1.5 down to 1.
    /// </summary>
    public const float GAME_ORTHO_SIZE_GACHA                                        = 1.5f;

    /// <summary>
    /// Shop items: the button numbers in PurchaseReward order, and the store names of the items.
    /// </summary>
    public const int PURCHASE_50_KEY                                                = 0;
    /// <summary>
    /// The button numbers run 0 to 5 with no gaps, so they can index a six-element array directly;
    /// PURCHASE_REMOVE_AD is element 4.
    /// </summary>
    public const int PURCHASE_100_KEY                                               = 1;
    public const int PURCHASE_300_KEY                                               = 2;
    public const int PURCHASE_ALL_UNLOCK                                            = 3;
    public const int PURCHASE_REMOVE_AD                                             = 4;
    public const int PURCHASE_MINION_UNLOCK                                         = 5;
    /// <summary>
    /// The store names are listed in the same order as the button numbers. Being const strings,
    /// they can serve as case labels in a switch on a product name.
    /// </summary>
    public const string IAP_50_KEY                                                  = "key_50_pack";
    public const string IAP_100_KEY                                                 = "key_100_pack";
    public const string IAP_300_KEY                                                 = "key_300_pack";
    public const string IAP_ALL_UNLOCK                                              = "unlock_all";
    public const string IAP_AD_NO                                                   = "remove_ad_save";
    public const string IAP_MINION_UNLOCK                                           = "special_character";

    /// <summary>
    /// Holds one character's record in nine public fields, which the constructor sets all at once.
    /// As a struct it is copied on assignment, so changing a field on a copy taken from an array or
    /// list leaves the stored value unchanged until the copy is written back.
    /// </summary>
    public struct g_Character_Struct
    {
        public int n_TypeNum;
        public string s_Name;
        public int n_Level;
        public float f_Speed;
        public float f_BoostSpeed;
        public float f_BoostTime;
        /// <summary>
        /// These three are ints rather than bools, so a flag test must compare them with a number.
        /// A default value of the struct holds 0 in every numeric field and null in s_Name.
        /// </summary>
        public int n_unLocked;
        public int n_Preminum;
        public int n_Percent;

        /// <summary>
        /// The parameters share the field names, so each field is written through this. Without it,
        /// each line would assign the parameter to itself and the field would stay unset.
        /// </summary>
        public g_Character_Struct(int n_TypeNum, string s_Name, int n_Level, float f_Speed, float f_BoostSpeed, float f_BoostTime, int n_unLocked, int n_Preminum, int n_Percent)
        {
            this.n_TypeNum = n_TypeNum;
            this.s_Name = s_Name;
            this.n_Level = n_Level;
            this.f_Speed = f_Speed;
            this.f_BoostSpeed = f_BoostSpeed;
            this.f_BoostTime = f_BoostTime;
            this.n_unLocked = n_unLocked;
            this.n_Preminum = n_Preminum;
            this.n_Percent = n_Percent;
        }
    }
}
