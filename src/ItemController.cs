/*
 * Drives one pickup or projectile object each frame from a state set from outside, and reacts when
 * it touches the lead minion or a wall. The spawning code calls the setters to give the object its
 * state, type, array index and direction. Start looks up the scene managers by object name. Update
 * then branches on the state to spin the object, lift it, or move it along one axis. On contact,
 * the item type decides which managers are told. Removal goes through the item manager by the
 * stored array index, so SetArrayIndex must be called before any contact can happen.
 */
using UnityEngine;

public class ItemController : _ConstData 
{
    private MinionArrayManager g_MinionManagerScript = null;
    private AudioManager g_AudioManagerScript = null;
    private ItemManager g_ItemManagerScript = null;
    private UIManagerGameScene g_UIManagerScript = null;

    /// <summary>
    /// Degrees of yaw per second; at 60 frames per second this adds about 1.67 degrees each frame.
    /// </summary>
    private float f_RotationSpeed = 100.0f;
    private float f_MoveSpeed = 3.0f;
    private float f_Bullet_MoveSpeed = 8.0f;

    /// <summary>
    /// Compared against the ITEM_STATE_* constants inherited from _ConstData; a value matching none
    /// of them makes the object do nothing each frame.
    /// </summary>
    private int n_ItemState = 0;
    private int n_ItemType = 0;

    /// <summary>
    /// Accumulated yaw in degrees; it only grows, and Unity accepts Euler angles past 360.
    /// </summary>
    private float angle;

    private int n_YPos = 0;
    private int n_XPos = 0;
    /// <summary>
    /// Slot of this object in the item manager's array, handed back to RemoveGameObjItem when the
    /// item is removed.
    /// </summary>
    private int n_ArrayIndex = 0;
    /// <summary>
    /// Compared against the MOVE_DIRECTION_* constants; any other value leaves a bullet-state
    /// object standing still.
    /// </summary>
    private int n_MoveDirection = 0;

    private Transform obj_shadow;

    public void SetArrayIndex(int index)
    {
        n_ArrayIndex = index;
    }

    public void SetMoveDirection(int direction)
    {
        n_MoveDirection = direction;
    }

	public void SetRotation(float xAngle,float yAngle)
	{
		// Replaces the whole local rotation, so any existing roll around Z is reset to 0.
		this.gameObject.transform.localEulerAngles = new Vector3 (xAngle, yAngle, 0);
	}

	public void SetItemState(int state)
	{
		n_ItemState = state;
	}

    public void SetItemType(int type)
    {
        n_ItemType = type;
    }

	public void SetYXPos(int YPos,int XPos)
	{
		n_YPos = YPos;
		n_XPos = XPos;
	}

	// Use this for initialization
	void Start () 
	{
        // Each lookup is guarded, so a manager missing from the scene leaves its field null
        // instead of failing here.
        if(GameObject.Find("MinionArrayManager") != null)
        {
            g_MinionManagerScript = GameObject.Find("MinionArrayManager").GetComponent<MinionArrayManager>();
        }

        if(GameObject.Find("AudioManager") != null)
        {
            g_AudioManagerScript = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        }

        if(GameObject.Find("ItemManager") != null)
        {
            g_ItemManagerScript = GameObject.Find("ItemManager").GetComponent<ItemManager>();
        }

        if(GameObject.Find("UI_Manager_Script") != null)
        {
            g_UIManagerScript = GameObject.Find("UI_Manager_Script").GetComponent<UIManagerGameScene>();
        }

        // FindChild searches direct children only and returns null if none is named "Shadow".
        obj_shadow = this.gameObject.transform.FindChild("Shadow");
    }

    // Update is called once per frame
    void Update()
    {
        ItemProcess();
    }

    void ItemProcess()
    {
        switch (n_ItemState)
        {
            case ITEM_STATE_CREATE:
            RotateSelfPos();
            break;

            case ITEM_STATE_ON_GROUND:
            RotateSelfPos();
            break;

            // A taken item keeps spinning while it rises.
            case ITEM_STATE_TAKE:
            RotateSelfPos();
            MoveUp();
            break;

            case ITEM_STATE_BLANK:
            break;

            case ITEM_STATE_MOVE_BULLET:
            ShotgunBulletMoveDirection();
            break;
        }
    }

	void RotateSelfPos()
	{
        angle += f_RotationSpeed * Time.deltaTime;
        // Only the Y angle is replaced; X and Z are carried over from the current world rotation.
        this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, angle, this.transform.eulerAngles.z);
    }

	void MoveUp()
	{ 
        // Translate uses the object's own space by default, so "up" is its local up axis.
        transform.Translate(Vector3.up * f_MoveSpeed * Time.deltaTime);
    }

    public void SelfDestoryItem()
    {
        g_ItemManagerScript.RemoveGameObjItem(n_ArrayIndex);
    }

    public void ShotgunBulletMoveDirection()
    {
        if(n_MoveDirection == MOVE_DIRECTION_FORWARD)
        {
            // Each branch moves 8 units per second along a local axis, so 0.5 s of flight covers 4
            // units.
            transform.Translate(Vector3.forward * f_Bullet_MoveSpeed * Time.deltaTime);
        }
        else if (n_MoveDirection == MOVE_DIRECTION_RIGHT)
        {
            transform.Translate(Vector3.right * f_Bullet_MoveSpeed * Time.deltaTime);
        }
        else if (n_MoveDirection == MOVE_DIRECTION_BACK)
        {
            transform.Translate(Vector3.back * f_Bullet_MoveSpeed * Time.deltaTime);
        }
        else if (n_MoveDirection == MOVE_DIRECTION_LEFT)
        {
            transform.Translate(Vector3.left * f_Bullet_MoveSpeed * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.transform.CompareTag("HeadMinion"))
        {
            switch (n_ItemType)
            {
                // The four weapon labels fall through to one shared pickup path.
                case ITEM_WEAPON_AXE: // 수색 레벨 1 
                case ITEM_WEAPON_BAT: // 지렛대
                case ITEM_WEAPON_KATANA: // 빈 병
                case ITEM_BEAMSAVOR: // 전구
                // The item is removed before the minion and audio managers are notified.
                SelfDestoryItem();            
                g_MinionManagerScript.HeadMinionWeaponIsVisble(true);
                g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_GET_COIN);
                break;            

                case ITEM_WEAPON_CHAINSAW:
                SelfDestoryItem();
                g_MinionManagerScript.HeadMinionWeaponIsVisble(true);
                g_MinionManagerScript.InvokeChainSawDisapperAni();
                g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_CHAINSAW);
                break;

                case ITEM_AMMOBOX:
                SelfDestoryItem();
                g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_GET_COIN);
                // Passes 4 to the boost gauge; the ammo box plays the coin sound but does not show
                // the minion's weapon.
                g_UIManagerScript.IncreaseSwatBoostGage(4);
                break;
            }

        }
        else if(other.transform.CompareTag("Wall"))
        {
            // Wall contact removes the item whatever its type or state, bullets included.
            SelfDestoryItem();
        }
    }
}
