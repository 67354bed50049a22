/*
 * Spawns pickup items from a pool into a fixed table of 20 slots and takes them back out.
 * SetWeaponItem maps the current player character to a weapon item type. SetCreateItem then spawns
 * the matching prefab into the first free slot and tells the new ItemController its slot index,
 * state, type and grid position. CreateKeyForFloorClear spawns up to three keys 0.2 seconds apart;
 * each key flies to its own marker, is counted into the UI and stage, and frees its slot.
 * RemoveGameObjItem and AllRemoveItem despawn items and clear their slots.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using EZ_Pooling;

public class ItemManager : _ConstData
{
    
	/// <summary>
	/// Scene managers assigned in the Inspector; KeyMoveSequence uses all four to show and count a
	/// collected key.
	/// </summary>
	public ParticleManager  		g_ParticleManagerScript;
	public AudioManager				g_AudioManagerScript;
	public UIManagerGameScene		g_UIManagerScript;
	public StageManager				g_StageManagerScript;
	
	/// <summary>
	/// Scratch reference to the most recently spawned item; it is read only right after the Spawn
	/// call that sets it.
	/// </summary>
	Transform 					a_ItemTransform;
	/// <summary>
	/// Live items by slot, where null marks a free slot. SetCreateItem fills the lowest free slot
	/// and RemoveGameObjItem empties it, so an item's index stays fixed for its lifetime.
	/// </summary>
	ItemController[] 			a_ItemObjArray;	
	/// <summary>
	/// Prefabs by item kind, indexed by SetCreateItem: 0 ITEM_COIN, 1 ITEM_KEY_STATE, 2
	/// ITEM_WEAPON_AXE, 3 ITEM_WEAPON_BAT, 4 ITEM_WEAPON_CHAINSAW, 5 ITEM_SHOTGUN_BULLET, 6
	/// ITEM_BEAMSAVOR, 7 ITEM_AMMOBOX.
	/// </summary>
	public GameObject[]         arrayItems;
	/// <summary>
	/// Key markers: element 0 is where every floor-clear key spawns, and elements 1 to 3 are the
	/// targets of the first, second and third key.
	/// </summary>
	public GameObject[]         obj_FloorClearKeyPos;
	/// <summary>
	/// Index of the marker the next key flies to; CreateKeyForFloorClear resets it to 1 and each
	/// spawned key adds one.
	/// </summary>
	int key_count;
//----------------------------------------------------------------------------	
	void Awake()
	{
		// Twenty slots cap how many items can exist at once; once all are filled, further
		// SetCreateItem calls spawn nothing.
		a_ItemObjArray 	= new ItemController[ 20 ];		
	}
//----------------------------------------------------------------------------
	public void SetWeaponItem( Vector3 createPos, int YPos, int XPos )
	{
		// Picks the weapon item dropped for the current player character. Many character ids,
		// including the bare numbers below, share the axe, and SMOKEMAN_LEVEL_1 gets the ammo box.
		// Any id not listed drops nothing.
		switch( GameManager.Instance.N_PlayerCharacter )
		{
            case SUPER_01_1 :
            case NASOLJANG_LEVEL_1 :
			case ROCKERPUNCH_LEVEL_1 :
			case KINGKAROTT_LEVEL_1 :
			case DUMBBRON_LEVEL_1 :
			case CAPSHIELD_LEVEL_1 :
			case THONGHAMMER_LEVEL_1 :
			case INCREDIBLEM_LEVEL_1 :
			case AQUABOY_LEVEL_1 :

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

			case LUSTER_LEVEL_1 :

            case 50500 :
            case 50501 :
            case 50502 :
            case 50503 :
            case 50504 :
            case 50505 :
				SetCreateItem( ITEM_WEAPON_AXE, createPos, YPos, XPos );//Axe
				break;
			case BAT_LEVEL_1 :
				SetCreateItem( ITEM_WEAPON_BAT, createPos, YPos, XPos );//Bat
				break;
			case CHAINSAW_LEVEL_1 :				
				SetCreateItem( ITEM_WEAPON_CHAINSAW, createPos, YPos, XPos );//Chain
				break;
			case SMOKEMAN_LEVEL_1 :
				SetCreateItem( ITEM_AMMOBOX, createPos, YPos, XPos );//Smoke	
				break;
			case BEAMSAVOR_LEVEL_1 :
				SetCreateItem( ITEM_BEAMSAVOR, createPos, YPos, XPos );//Beam
				break;
		}
	}
//----------------------------------------------------------------------------
	public void SetCreateItem(int itemType, Vector3 createPos, int YPos, int XPos)
	{
		// Each case scans for the lowest null slot and spawns its prefab there; an itemType with
		// no case, or a table with no free slot, returns without spawning. Example: with slots 0
		// and 1 taken and slot 2 free, a coin goes into slot 2 and SetArrayIndex(2) tells it so.
		switch( itemType )
		{
		case ITEM_COIN :
			for( int i = 0; i < a_ItemObjArray.Length; i++ )
			{
				if( a_ItemObjArray[ i ] == null )
				{
					a_ItemTransform = EZ_PoolManager.Spawn(arrayItems[0].transform, createPos, Quaternion.identity );
					a_ItemObjArray[ i ] = a_ItemTransform.GetComponent<ItemController> ();	
					
					// The controller learns its own slot, then its state, type and grid cell;
					// every case calls these setters in this same order.
					a_ItemObjArray[ i ].SetArrayIndex( i );
					a_ItemObjArray[ i ].SetItemState( ITEM_STATE_CREATE );
					a_ItemObjArray[ i ].SetItemType ( itemType );								
					a_ItemObjArray[ i ].SetYXPos( YPos, XPos );				
					break;
				}
			}				
			break;

		// A key starts in ITEM_STATE_BLANK instead of ITEM_STATE_CREATE, and KeyMoveSequence runs
		// its flight.
		case ITEM_KEY_STATE :
			for( int i = 0; i < a_ItemObjArray.Length; i++ )
			{
				if( a_ItemObjArray[ i ] == null )
				{
					a_ItemTransform = EZ_PoolManager.Spawn(arrayItems[1].transform, createPos, Quaternion.identity );
					a_ItemObjArray[ i ] = a_ItemTransform.GetComponent<ItemController> ();					
					
					a_ItemObjArray[ i ].SetArrayIndex( i );
					a_ItemObjArray[ i ].SetItemState( ITEM_STATE_BLANK );
					a_ItemObjArray[ i ].SetItemType ( itemType );								
					a_ItemObjArray[ i ].SetYXPos( YPos, XPos );				
					// key_count is passed by value, so this key keeps its target marker even
					// though the field is incremented right after. The first key of a floor clear
					// aims at marker 1, the next at marker 2.
					StartCoroutine( KeyMoveSequence( i , key_count) );
					key_count++;
					break;
				}
			}				
			break;

		case ITEM_WEAPON_AXE :
			for( int i = 0; i < a_ItemObjArray.Length; i++ )
			{
				if( a_ItemObjArray[ i ] == null )
				{
					a_ItemTransform = EZ_PoolManager.Spawn(arrayItems[2].transform, createPos, Quaternion.identity );
					a_ItemObjArray[ i ] = a_ItemTransform.GetComponent<ItemController> ();					
					
					a_ItemObjArray[ i ].SetArrayIndex( i );
					a_ItemObjArray[ i ].SetItemState( ITEM_STATE_CREATE );
					a_ItemObjArray[ i ].SetItemType ( itemType );								
					a_ItemObjArray[ i ].SetYXPos( YPos, XPos );				
					break;
				}
			}				
			break;

        case ITEM_WEAPON_BAT :
            for (int i = 0; i < a_ItemObjArray.Length; i++)
            {
                if (a_ItemObjArray[i] == null)
                {
                    a_ItemTransform = EZ_PoolManager.Spawn(arrayItems[3].transform, createPos, Quaternion.identity);
                    a_ItemObjArray[i] = a_ItemTransform.GetComponent<ItemController>();

                    a_ItemObjArray[i].SetArrayIndex(i);
                    a_ItemObjArray[i].SetItemState(ITEM_STATE_CREATE);
                    a_ItemObjArray[i].SetItemType(itemType);
                    a_ItemObjArray[i].SetYXPos(YPos, XPos);
                    break;
                }
            }
            break;

        case ITEM_WEAPON_CHAINSAW :
            for (int i = 0; i < a_ItemObjArray.Length; i++)
            {
                if (a_ItemObjArray[i] == null)
                {
                    a_ItemTransform = EZ_PoolManager.Spawn(arrayItems[4].transform, createPos, Quaternion.identity);
                    a_ItemObjArray[i] = a_ItemTransform.GetComponent<ItemController>();

                    a_ItemObjArray[i].SetArrayIndex(i);
                    a_ItemObjArray[i].SetItemState(ITEM_STATE_CREATE);
                    a_ItemObjArray[i].SetItemType(itemType);
                    a_ItemObjArray[i].SetYXPos(YPos, XPos);
                    break;
                }
            }
            break;

        // The shotgun bullet is the only item that starts out moving. YPos doubles as its move
        // direction, as the shotgun call passes a MOVE_DIRECTION value there.
        case ITEM_SHOTGUN_BULLET :
            for (int i = 0; i < a_ItemObjArray.Length; i++)
            {
                if (a_ItemObjArray[i] == null)
                {
                    a_ItemTransform = EZ_PoolManager.Spawn(arrayItems[5].transform, createPos, Quaternion.identity);
                    a_ItemObjArray[i] = a_ItemTransform.GetComponent<ItemController>();

                    a_ItemObjArray[i].SetArrayIndex(i);
                    a_ItemObjArray[i].SetItemState(ITEM_STATE_MOVE_BULLET);
                    a_ItemObjArray[i].SetItemType(itemType);
                    a_ItemObjArray[i].SetYXPos(YPos, XPos);
                    a_ItemObjArray[i].SetMoveDirection(YPos);
                    break;
                }
            }
            break;

        case ITEM_BEAMSAVOR :
            for (int i = 0; i < a_ItemObjArray.Length; i++)
            {
                if (a_ItemObjArray[i] == null)
                {
                    a_ItemTransform = EZ_PoolManager.Spawn(arrayItems[6].transform, createPos, Quaternion.identity);
                    a_ItemObjArray[i] = a_ItemTransform.GetComponent<ItemController>();

                    a_ItemObjArray[i].SetArrayIndex(i);
                    a_ItemObjArray[i].SetItemState(ITEM_STATE_CREATE);
                    a_ItemObjArray[i].SetItemType(itemType);
                    a_ItemObjArray[i].SetYXPos(YPos, XPos);
                    break;
                }
            }
            break;

        case ITEM_AMMOBOX :
            for (int i = 0; i < a_ItemObjArray.Length; i++)
            {
                if (a_ItemObjArray[i] == null)
                {
                    a_ItemTransform = EZ_PoolManager.Spawn(arrayItems[7].transform, createPos, Quaternion.identity);
                    a_ItemObjArray[i] = a_ItemTransform.GetComponent<ItemController>();

                    a_ItemObjArray[i].SetArrayIndex(i);
                    a_ItemObjArray[i].SetItemState(ITEM_STATE_CREATE);
                    a_ItemObjArray[i].SetItemType(itemType);
                    a_ItemObjArray[i].SetYXPos(YPos, XPos);
                    break;
                }
            }
            break;

		}		
	}
//----------------------------------------------------------------------------
	IEnumerator KeyMoveSequence(int index, int key_count)
	{
		// The controller is remembered so that, after the wait, the code can tell whether the slot
		// still holds this same key.
		ItemController t_Key = a_ItemObjArray[index];
		// The tween runs for 1 second, matching the wait below, so the effects play as the key
		// arrives.
		a_ItemObjArray[index].transform.DOLocalMove(obj_FloorClearKeyPos[key_count].transform.position, 1);		
		yield return new WaitForSeconds(1);
		g_ParticleManagerScript.SetBoomParticle( PARTICLE_HIT_RAINBOW_01 , obj_FloorClearKeyPos[key_count].transform.position , 1 , false, null, MOVE_DIRECTION_NULL ); 
		g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_GET_COIN);
		// The slot is freed only while it still holds this key: AllRemoveItem or a wall may have
		// freed it during the 1 second wait, and a newer item may hold it now.
		if (a_ItemObjArray[index] == t_Key)
		{
			RemoveGameObjItem(index);
		}
		// The key is counted whether or not the slot was still its own, so clearing items
		// mid-flight does not lose a collected key.
		g_UIManagerScript.PlusPlayerKey( 1 );
		g_StageManagerScript.KeyIncreaseAni(1);
	}
//----------------------------------------------------------------------------
	public void AllRemoveItem()
	{
		// Despawns every occupied slot and nulls it. Keys still in flight keep running, and their
		// identity check then skips the removal.
		for( int i = 0; i < a_ItemObjArray.Length; i++ )
		{
			if( a_ItemObjArray[ i ] != null )
			{
				RemoveGameObjItem( i );
			}
		}
	}
//----------------------------------------------------------------------------
	public void RemoveGameObjItem(int index)
	{		
		// The transform goes back to the pool and the slot becomes free for the next
		// SetCreateItem; the index must point at an occupied slot.
		EZ_PoolManager.Despawn(a_ItemObjArray[index].transform);
		a_ItemObjArray[index]        = null;
	}

	public void CreateKeyForFloorClear(int CreateCount)
	{		
		// Resetting to 1 sends this clear's keys to markers 1, 2 and 3, since marker 0 is their
		// spawn point.
		key_count = 1;
		StartCoroutine( CreateRewardKey(CreateCount) );
	}

	/// <summary>
	/// CreateCount of 1 to 3 sets how many keys appear, 0.2 seconds apart; values above 3 still
	/// give three, and 0 or less gives none. Example: CreateCount 2 spawns one key at once and a
	/// second after 0.2 seconds, then waits 0.2 seconds more and ends.
	/// </summary>
	IEnumerator CreateRewardKey( int CreateCount )
	{
		if( CreateCount >= 1 )
		{
			SetCreateItem( ITEM_KEY_STATE, obj_FloorClearKeyPos[0].transform.position, 0, 0 );	
		}
		yield return new WaitForSeconds(0.2f);
		if( CreateCount >= 2 )
		{
			SetCreateItem( ITEM_KEY_STATE, obj_FloorClearKeyPos[0].transform.position, 0, 0 );	
		}
		yield return new WaitForSeconds(0.2f);
		if( CreateCount >= 3 )
		{
			SetCreateItem( ITEM_KEY_STATE, obj_FloorClearKeyPos[0].transform.position, 0, 0 );	
		}
	}
}
