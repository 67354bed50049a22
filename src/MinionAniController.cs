/*
 * Drives a minion's look. It sets the Animator state and speed, flashes a brief slash effect, and
 * plays a shotgun blast that also spawns a moving bullet item through ItemManager. It chooses
 * which hand weapons and accessories are shown for each character type, and swaps accessory
 * shaders to mark them as locked. Callers pass the character type and state in; the class keeps
 * only Inspector references and an ItemManager found by name in Awake.
 */
using UnityEngine;
using System.Collections;

public class MinionAniController : _ConstData 
{
	/// <summary>
	/// Found by name in Awake and left null if no ItemManager object exists; only ShotgunAniStart
	/// uses it.
	/// </summary>
	ItemManager			g_ItemManagerScript;
	public int t_nMinionState;
	
	private Animator anim;

	public GameObject[] obj_Hand_Swords;
	public GameObject[] obj_Sub_Accessory;

	/// <summary>
	/// Objects whose shader LockChangeColorAccessory and UnlockChangeColorAccessory swap.
	/// </summary>
	public GameObject[] obj_Accessory = null;

	public GameObject obj_Slash_Ani;
	public GameObject obj_Shotgun_Ani;
	public GameObject obj_Shotgun_Bullet;

	/// <summary>
	/// Scratch renderer reused by both shader loops.
	/// </summary>
	Renderer rend = null;
	public Shader normal_shader;
	public Shader color_shader;
//-----------------------------------------------------------------------------------------------------------------------
	void Awake ()
	{
		if( GameObject.Find( "ItemManager" ) != null )
		{
			g_ItemManagerScript   = GameObject.Find( "ItemManager" ).GetComponent<ItemManager>();
		}

		anim    = GetComponent<Animator>();	

		// Hides the slash effect at start; the helper's null check lets minions without one skip
		// this.
		SlashAniIsActive( false );
	}
	
	public void SetAniState(int state)
	{
		// Sets the Animator integer parameter named State; the Animator's transitions decide what
		// each value plays.
		anim.SetInteger("State", state);
	}
	
	public void SetAniMotionSpeed(float speed)
	{
		// Scales playback of every animation on this Animator: 1 is normal speed and 0 freezes it.
		anim.speed = speed;
	}

	public void SlashAniStart()
	{
		StartCoroutine( SlashAni() );
	}

	void SlashAniIsActive( bool state )
	{
		if( obj_Slash_Ani != null )
		{
			obj_Slash_Ani.SetActive( state );
		}
	}

	/// <summary>
	/// Shows the slash effect for 0.1 seconds, then hides it.
	/// </summary>
	IEnumerator SlashAni()
	{
		obj_Slash_Ani.SetActive( true );

		yield return new WaitForSeconds( 0.1f);

		obj_Slash_Ani.SetActive( false );
	}

	public void ShotgunAniStart(int direction)
	{
		if( obj_Shotgun_Ani != null)
		{
			// The blast spawns at the first hand weapon's position and removes itself after 1
			// second.
			GameObject _particle = (GameObject) Instantiate( obj_Shotgun_Ani, new Vector3( obj_Hand_Swords[0].transform.position.x, obj_Hand_Swords[0].transform.position.y, obj_Hand_Swords[0].transform.position.z), Quaternion.identity );
	        _particle.transform.GetComponent<ParticleController>().RemoveParticleSelf(1f);

			// Each direction turns the blast about Y by 0, 90, 180 or 270 degrees. It then spawns
			// a shotgun bullet at the hand's X and Z, at ground height Y 0, and passes the
			// direction in the YPos argument. Any other direction leaves the blast unturned and
			// spawns no bullet.
			switch( direction )
			{
            case MOVE_DIRECTION_FORWARD:
                    _particle.transform.localEulerAngles = new Vector3(0,   0, 0);
					g_ItemManagerScript.SetCreateItem( ITEM_SHOTGUN_BULLET, new Vector3( obj_Hand_Swords[0].transform.position.x, 0, obj_Hand_Swords[0].transform.position.z ), MOVE_DIRECTION_FORWARD, 0 );			
					break;
            case MOVE_DIRECTION_RIGHT:
                    _particle.transform.localEulerAngles = new Vector3(0,  90, 0);
					g_ItemManagerScript.SetCreateItem( ITEM_SHOTGUN_BULLET, new Vector3( obj_Hand_Swords[0].transform.position.x, 0, obj_Hand_Swords[0].transform.position.z ), MOVE_DIRECTION_RIGHT, 0 );
					break;
            case MOVE_DIRECTION_BACK:
                    _particle.transform.localEulerAngles = new Vector3(0, 180, 0);
					g_ItemManagerScript.SetCreateItem( ITEM_SHOTGUN_BULLET, new Vector3( obj_Hand_Swords[0].transform.position.x, 0, obj_Hand_Swords[0].transform.position.z ), MOVE_DIRECTION_BACK, 0 );
					break;
            case MOVE_DIRECTION_LEFT:
                    _particle.transform.localEulerAngles = new Vector3(0, 270, 0);
					g_ItemManagerScript.SetCreateItem( ITEM_SHOTGUN_BULLET, new Vector3( obj_Hand_Swords[0].transform.position.x, 0, obj_Hand_Swords[0].transform.position.z ), MOVE_DIRECTION_LEFT, 0 );
					break;
			}

		}
	}

//-----------------------------------------------------------------------------------------------------------------------
	public void SetSwrodActive(int minionType, bool state, int itemArray)
	{
		// For the listed characters, every hand weapon takes state and the sub accessories take
		// its opposite, so one set is shown while the other is hidden. Types not listed change
		// nothing.
		switch( minionType )
		{
		case SUPER_01_1 :
        case NASOLJANG_LEVEL_1 :
		case ROCKERPUNCH_LEVEL_1 :
		case KINGKAROTT_LEVEL_1 :
		case DUMBBRON_LEVEL_1 :
		case BEAMSAVOR_LEVEL_1 :
		case CAPSHIELD_LEVEL_1 :
		case THONGHAMMER_LEVEL_1 :
		case INCREDIBLEM_LEVEL_1 :
		case CHAINSAW_LEVEL_1 :
		case AQUABOY_LEVEL_1 :
		case BAT_LEVEL_1 :

		case NASOLJANG_LEVEL_1_BOOST :
		case ROCKERPUNCH_LEVEL_1_BOOST:
		case KINGKAROTT_LEVEL_1_BOOST:
		case DUMBBRON_LEVEL_1_BOOST:
		case CAPSHIELD_LEVEL_1_BOOST:
		case THONGHAMMER_LEVEL_1_BOOST:
		case INCREDIBLEM_LEVEL_1_BOOST:
		case AQUABOY_LEVEL_1_BOOST:
            
        case AQUABOY_LEVEL_1_SEC:
		case INCREDIBLEM_LEVEL_1_SEC:
		case THONGHAMMER_LEVEL_1_SEC:
		case CAPSHIELD_LEVEL_1_SEC:
		case DUMBBRON_LEVEL_1_SEC:
		case KINGKAROTT_LEVEL_1_SEC:
		case NASOLJANG_LEVEL_1_SEC:
		case ROCKERPUNCH_LEVEL_1_SEC:

		case NASOLJANG_LEVEL_1_BOOST_SEC:
		case ROCKERPUNCH_LEVEL_1_BOOST_SEC:
		case KINGKAROTT_LEVEL_1_BOOST_SEC:
		case DUMBBRON_LEVEL_1_BOOST_SEC:
		case CAPSHIELD_LEVEL_1_BOOST_SEC:
		case THONGHAMMER_LEVEL_1_BOOST_SEC:
		case INCREDIBLEM_LEVEL_1_BOOST_SEC:
		case AQUABOY_LEVEL_1_BOOST_SEC:
			for( int i = 0; i < obj_Hand_Swords.Length; i++ )
			{
				if( obj_Hand_Swords[i] != null )
				{
					obj_Hand_Swords[i].SetActive( state );
				}
			}
			SetSubAccessoryState( !state );
			break;
		// SMOKEMAN_LEVEL_1 shows and hides nothing here.
		case SMOKEMAN_LEVEL_1 :
			
			break;
		// LUSTER_LEVEL_1 ignores state and picks by itemArray. A value of 1 shows only hand weapon
		// 0, 2 shows only hand weapon 1, 0 hides all, and any other value leaves them as they are.
		case LUSTER_LEVEL_1 :
			if( itemArray == 1 )
			{
				for( int i = 0; i < obj_Hand_Swords.Length; i++ )
				{
					if( obj_Hand_Swords[i] != null && i == 0 )
					{
						obj_Hand_Swords[i].SetActive( true );
					}
					else if( obj_Hand_Swords[i] != null )
					{
						obj_Hand_Swords[i].SetActive( false );
					}
				}
			}
			else if( itemArray == 2 )
			{
				for( int i = 0; i < obj_Hand_Swords.Length; i++ )
				{
					if( obj_Hand_Swords[i] != null && i == 1 )
					{
						obj_Hand_Swords[i].SetActive( true );
					}
					else if( obj_Hand_Swords[i] != null )
					{
						obj_Hand_Swords[i].SetActive( false );
					}
				}
			}
			else if( itemArray == 0 )
			{
				for( int i = 0; i < obj_Hand_Swords.Length; i++ )
				{
					if( obj_Hand_Swords[i] != null )
					{
						obj_Hand_Swords[i].SetActive( false );
					}
				}
			}
			break;
		}
    }

	public void SetSubAccessoryState( bool state )
	{
		for( int i = 0; i < obj_Sub_Accessory.Length; i++ )
		{
			if( obj_Sub_Accessory[i] != null )
			{
				obj_Sub_Accessory[i].SetActive( state );
			}
		}
	}
//-----------------------------------------------------------------------------------------------------------------------
	public void LockChangeColorAccessory()
	{
		// For each accessory, a SkinnedMeshRenderer on it or its children is preferred, with a
		// MeshRenderer on the object itself as fallback. Renderer.material gives that renderer its
		// own material copy, so other objects sharing the asset keep their shader.
		for( int i = 0; i < obj_Accessory.Length; i++ )
		{
			if( obj_Accessory[i] != null )
			{
				rend = obj_Accessory[i].transform.GetComponentInChildren<SkinnedMeshRenderer>();

				if( rend != null )
				{
					rend.material.shader = color_shader;
				}
				else
				{
					rend = obj_Accessory[i].transform.GetComponent<MeshRenderer>();
					rend.material.shader = color_shader;
				}		
			}
		}
		// Locked accessories also hide the sub accessories; UnlockChangeColorAccessory shows them
		// again.
		SetSubAccessoryState( false );
	}

	/// <summary>
	/// Mirrors LockChangeColorAccessory: it restores normal_shader through the same renderer
	/// lookup.
	/// </summary>
	public void UnlockChangeColorAccessory()
	{
		for( int i = 0; i < obj_Accessory.Length; i++ )
		{
			if( obj_Accessory[i] != null )
			{
				rend = obj_Accessory[i].transform.GetComponentInChildren<SkinnedMeshRenderer>();

				if( rend != null )
				{
					rend.material.shader = normal_shader;
				}
				else
				{
					rend = obj_Accessory[i].transform.GetComponent<MeshRenderer>();
					rend.material.shader = normal_shader;
				}
			}
		}
		SetSubAccessoryState( true );
	}
}
