// The host's part of the scenes (the engine's scene files are not rebuilt): build index 0 is the intro, 1 the
// game scene. Each builder makes the objects the scripts find by name, with their components, and the prefabs
// the managers spawn; Inspector fills what the scene would have assigned. Art is blank: objects without meshes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace Host
{
    /// <summary>
    /// Holds the host-built scenes. The builders are registered with the engine by build index, and
    /// Buttons gives the handler list that Session.Click checks before it invokes anything.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Session.Start calls this just before Engine.LoadScene(0), so both builders are
        /// registered before the first scene is requested.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene(0, BuildIntro);
            Engine.RegisterScene(1, BuildGame);
        }

        /// <summary>The handlers the scene's buttons call, OBJECT.METHOD, as their onClick holds them in the engine.</summary>
        public static string[] Buttons(int scene)
        {
            // Any index other than 0 is checked against the game scene's list, so scene 1, or any
            // other number, gets GameButtons.
            return scene == 0 ? IntroButtons : GameButtons;
        }

        /// <summary>
        /// Makes a root object at a world position, with the given components added through the
        /// GameObject constructor.
        /// </summary>
        static GameObject Obj(string name, Vector3 position, params Type[] components)
        {
            GameObject go = new GameObject(name, components);
            go.transform.position = position;
            return go;
        }

        /// <summary>
        /// Puts one script on a fresh object at the origin and returns the script, so the caller
        /// can set its fields before Inspector fills the rest.
        /// </summary>
        static T Obj<T>(string name) where T : Component
        {
            return new GameObject(name).AddComponent<T>();
        }

        /// <summary>
        /// Parents with worldPositionStays false, so the position is taken relative to the parent.
        /// For example, Main Camera is placed at (0, 10, -10) from CameraManager.
        /// </summary>
        static GameObject Child(GameObject parent, string name, Vector3 local, params Type[] components)
        {
            GameObject go = new GameObject(name, components);
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = local;
            return go;
        }

        /// <summary>
        /// Returns the collider so callers can set its size or radius in the same expression.
        /// </summary>
        static T Collider<T>(GameObject go, bool trigger) where T : Collider
        {
            T c = go.AddComponent<T>();
            c.isTrigger = trigger;
            return c;
        }

        // The skip button of the intro.
        static readonly string[] IntroButtons = { "IntroManager.ForcusMainPlayer" };

        static void BuildIntro()
        {
            // Starts the intro's placeholder list afresh, so `show` lists only what this scene's
            // FillScreen calls add.
            Inspector.Placeholders.Clear();
            // Tagged MainCamera, the tag Unity's Camera.main lookup uses.
            GameObject cam = Obj("Main Camera", Vector3.zero, typeof(Camera));
            cam.tag = "MainCamera";

            // The GameManager object carries the manager itself, a Fading filled by Inspector, and
            // the ad, offerwall and game-center scripts.
            GameObject manager = new GameObject("GameManager");
            manager.AddComponent<GameManager>();
            Inspector.Fill(manager.AddComponent<Fading>());
            manager.AddComponent<UnityAdManager>();
            manager.AddComponent<TapjoyManager>();
            manager.AddComponent<iOSGameCenterManager>();

            // A second, separate Fading lives on its own object named Fading.
            Inspector.Fill(Obj<Fading>("Fading"));
            Inspector.FillScreen(Obj<IntroScene>("IntroScene"));
            IntroManager intro = Obj<IntroManager>("IntroManager");
            // Assigned before FillScreen, because Inspector skips fields that are already set.
            // Left empty, this field (a non-game component type) would get a blank placeholder
            // object with a new Camera instead of the scene's camera.
            intro.mainCamera = cam.GetComponent<Camera>();
            Inspector.FillScreen(intro);
        }

        // The game scene's buttons, all on UI_Manager_Script: the nickname field, the floor select and its main
        // buttons, pause in play, the pause and home pause panels, clear and fail, gacha, settings (with the coupon
        // and credits pages it opens), restore, free keys, offerwall, shop, leaderboard, achievements, ranking, the
        // alert and popups, the quit popup. The rewards that follow a purchase, a video or a server answer are not.
        static readonly string[] GameButtons = new[] {
            "SubmitInputField", "SetStateIntroWaitByPlayBtn", "IntroBtnClick", "BtnClick_CharacterSelect", "MainActiveCharacterGacha",
            "MainMoveToSetting", "MainMoveToFreeAd", "MainMoveToPurchaseKey", "FollowUsBtn", "ShareScreenShot", "BtnClick_BackBtn",
            "SetGamePause", "PauseBtn", "PushHomeBtnAndroid", "StageClearBtn", "StageFailBtn", "GachaPlayBtn", "SettingBtn",
            "OnClick_Btn_RestorePurchases", "PlayVideoAd", "StartOffwallAd", "PurchaseItem", "OpenPopup_PurchaseRequest",
            "ShowLeaderboardUI", "ShowAchievemebtsUI", "TouchLeaderboadOnNotGoogleLogin", "TouchAchievementOnNotGoogleLogin",
            "BtnClick_Ranking", "AlertPopupOFFByUIBtn", "OnClick_Btn_InternetBlock_X", "ClosePopupUI", "KeyPopupOFF",
            "CloseBoostPopup", "DownloadCrossPromotion", "CloseCrossPromotionUI", "CloseInternetConnectPopup", "Restart", "ShotdownGame"
        }.Select(m => "UI_Manager_Script." + m).ToArray();

        /// <summary>
        /// Creates every object first and collects the scripts in `scripts` to fill at the end.
        /// Inspector resolves game-script fields with FindObjectOfType, so each such component must
        /// already exist when the filling runs.
        /// </summary>
        static void BuildGame()
        {
            // Drops the intro's placeholders, so `show` and Report see only the game scene's
            // screens.
            Inspector.Placeholders.Clear();
            List<Component> scripts = new List<Component>();

            string[] directions = { "Direction_Forward", "Direction_Right", "Direction_Back", "Direction_Left" };
            // The four direction objects are yawed by i * 90 degrees: Forward 0, Right 90, Back
            // 180 and Left 270.
            for (int i = 0; i < directions.Length; i++) Obj(directions[i], Vector3.zero).transform.eulerAngles = new Vector3(0, i * 90, 0);
            Obj<GameStateManager>("GameStateManager");
            Obj<Lean.LeanTouch>("LeanTouch");
            // The input object's two scripts are not in `scripts`. They are filled in the closing
            // loop along with the other loose objects.
            GameObject input = new GameObject("InputManager", typeof(DefaultKeyScript), typeof(DefaultScript));
            Obj<SoundEffectManager>("SoundEffectManager");
            new GameObject("StageParent");

            // Floor select: the digit maker, the three elevator floors, then the stage manager that lays them out.
            GameObject pool = new GameObject("MapPoolManager");
            // The digit maker sits under MapPoolManager. It is found again later with
            // pool.GetComponentInChildren, to give it its digit prefabs.
            scripts.Add(Child(pool, "FloorNumberManager", Vector3.zero, typeof(FloorNumberManager)).GetComponent<FloorNumberManager>());
            GameObject[] floors = new GameObject[3];
            for (int i = 0; i < floors.Length; i++)
            {
                // All three floors start at the same spot. FillPrefab makes each floor's
                // obj_FloorNumPos placeholder a child of that floor, carrying a FloorParentArray,
                // so every floor gets its own digit parent.
                floors[i] = Obj("Floor_" + i, new Vector3(-20, 0, 20), typeof(FloorController));
                Inspector.FillPrefab(floors[i].GetComponent<FloorController>(), "obj_FloorNumPos", new[] { typeof(FloorParentArray) });
            }
            StageManager stage = Obj<StageManager>("StageManager");
            // Set by hand so the filling step leaves the real floors in place instead of blanks.
            stage.array_Floor = floors;
            scripts.Add(stage);

            // The camera rig: the main camera with its controller and image effects, under the camera manager.
            GameObject rig = Obj("CameraManager", Vector3.zero);
            // The camera carries the three image effects and the controller, alongside the Camera
            // itself.
            GameObject cam = Child(rig, "Main Camera", new Vector3(0, 10, -10), typeof(Camera), typeof(Blur), typeof(BlurOptimized), typeof(MotionBlur), typeof(CameraController));
            cam.tag = "MainCamera";
            // The camera is wired into its controller, the stage manager and the camera manager
            // directly. This keeps Inspector from giving these fields blank placeholder cameras.
            cam.GetComponent<CameraController>().mainCamera = cam.GetComponent<Camera>();
            stage.MainCamera = cam.GetComponent<Camera>();
            CameraManagerGameScene cameraManager = rig.AddComponent<CameraManagerGameScene>();
            cameraManager.obj_MainCamera = cam;
            scripts.Add(cam.GetComponent<CameraController>());
            scripts.Add(cameraManager);

            // The AudioSource sits on the same object as AudioManager, so a GetComponent on that
            // object finds it.
            AudioManager audio = Obj("AudioManager", Vector3.zero, typeof(AudioSource)).AddComponent<AudioManager>();
            scripts.Add(audio);
            scripts.Add(Obj<ParticleManager>("ParticleManager"));
            scripts.Add(Obj<ItemManager>("ItemManager"));
            scripts.Add(Obj<MonsterArrayManager>("MonsterArrayManager"));

            // The map origin is cell [0, 0], away from the screen's placeholders at the world origin; the preview,
            // elevator, selecter and gacha stand apart from the map too.
            GameObject origin = Obj("MinionCreatePos", new Vector3(100, 0, 100));
            MinionArrayManager minions = Obj<MinionArrayManager>("MinionArrayManager");
            // Both minion and map managers share this origin. Session.ShowMap treats its position
            // as map cell [0, 0].
            minions.g_MinionCreatePos = origin;
            minions.obj_PreviewPos = Obj("PreviewPos", new Vector3(-20, 0, 0));
            minions.obj_ElevatorPos = Obj("ElevatorPos", new Vector3(-20, 0, 10));
            minions.obj_ElevatorOutPos = Obj("ElevatorOutPos", new Vector3(-20, 0, 8));
            minions.obj_SelecterPos = Obj("SelecterPos", new Vector3(-40, 0, -50));
            scripts.Add(minions);
            // The selecter stands on the same point as SelecterPos, with a trigger box 0.5 wide, 1
            // high and 0.5 deep.
            GameObject selecter = Obj("CharacterSelecter", new Vector3(-40, 0, -50), typeof(CharacterSelectController), typeof(CharacterMoveChecker));
            Collider<BoxCollider>(selecter, true).size = new Vector3(0.5f, 1, 0.5f);

            ArrayManager array = Obj<ArrayManager>("ArrayManager");
            array.g_MinionCreatePos = origin;
            GameObject door = Obj("ExitDoor", new Vector3(-10, 0, -10), typeof(ExitDoorController), typeof(ExitDoorSoundEffect));
            // The exit door's collider is a trigger. Its moving part is the child named Door.
            Collider<BoxCollider>(door, true);
            array.obj_MapTile_ExitDoor = door;
            array.obj_ExitDoor = Child(door, "Door", Vector3.zero);
            scripts.Add(array);

            // The capsule manager stands at (40, 0, -50), apart from the map and the selecter.
            CapsuleManager capsule = Obj("CapsuleManager", new Vector3(40, 0, -50), typeof(CapsuleManager)).GetComponent<CapsuleManager>();
            scripts.Add(capsule);
            // Found again by this exact name in the closing fill loop.
            new GameObject("CapsueMachine", typeof(Animator), typeof(CapsuleAniController));

            Obj<AchievementManager>("AchievementManager");
            Obj<GooglePlayController>("GooglePlayController");
            Obj<NotificationAndroid>("NotificationAndroid");
            Obj<GoogleAdsManager>("GoogleAdsManager");
            Obj<GeneralSharing>("ShereScreenManager");
            Obj<PlayRENREVIA.Plugin>("PlayRENREVIA");
            scripts.Add(Obj<Purchaser>("PurchaserManager"));
            UIManagerGameScene ui = Obj<UIManagerGameScene>("UI_Manager_Script");

            // Prefabs the managers spawn and copy.
            array.array_MapTile = new GameObject[93];
            // Only the floor slot and the listed wall codes receive prefabs. Every other slot of
            // the 93 stays null.
            array.array_MapTile[_ConstData.MAP_TILE_FLOOR] = Engine.MakePrefab(new GameObject("Tile_Floor"));
            // Each listed code gets a prefab tagged Wall with a solid, non-trigger box collider.
            foreach (int code in new[] { 51, 52, 53, 54, 55, 57, 58, 61, 62, 63, 71, 72, 73, 81, 82, 83, 91, 92 })
            {
                GameObject wall = new GameObject("Tile_" + code);
                wall.tag = "Wall";
                Collider<BoxCollider>(wall, false);
                array.array_MapTile[code] = Engine.MakePrefab(wall);
            }

            minions.array_Minion = new GameObject[38];
            // Prefab names count up from MINION_TYPE_SECURITY, for example Minion_ followed by
            // that constant plus 3 for the fourth entry.
            for (int i = 0; i < minions.array_Minion.Length; i++) minions.array_Minion[i] = MinionPrefab("Minion_" + (_ConstData.MINION_TYPE_SECURITY + i));
            minions.array_Survivor = new GameObject[6];
            for (int i = 0; i < minions.array_Survivor.Length; i++) minions.array_Survivor[i] = MinionPrefab("Survivor_" + (_ConstData.MINION_TYPE_SURVIVOR_OFFICEMAN_01 + i));

            // Looked up by name because the component made above was only added to `scripts`,
            // never kept in a local.
            MonsterArrayManager monsters = GameObject.Find("MonsterArrayManager").GetComponent<MonsterArrayManager>();
            monsters.array_Monster = new GameObject[5];
            for (int i = 0; i < monsters.array_Monster.Length; i++)
            {
                GameObject zombie = new GameObject("Zombie_" + (_ConstData.MONSTER_TYPE_STAND_ZOMBIE_01 + i), typeof(MonsterManager));
                // The zombie's animator, controllers and trigger capsule sit on the Body child.
                // The root holds only the MonsterManager.
                GameObject body = Child(zombie, "Body", Vector3.zero, typeof(Animator), typeof(MonsterAniController), typeof(MonsterController), typeof(MoveMonsterController));
                Collider<CapsuleCollider>(body, true).radius = 0.3f;
                // The attack area is one unit in front of the body.
                body.GetComponent<MonsterAniController>().obj_AttackArea = Child(body, "AttackArea", Vector3.forward, typeof(ZombieAttackAreaController));
                monsters.array_Monster[i] = Engine.MakePrefab(zombie);
            }

            ItemManager items = GameObject.Find("ItemManager").GetComponent<ItemManager>();
            items.arrayItems = new GameObject[8];
            for (int i = 0; i < items.arrayItems.Length; i++)
            {
                GameObject item = new GameObject("Item_" + i, typeof(ItemController));
                Collider<BoxCollider>(item, true).size = new Vector3(0.6f, 1, 0.6f);
                Child(item, "Shadow", Vector3.zero);
                // The shotgun bullet hits zombies the way a sword does.
                if (i == 5) item.tag = "Sword_Normal";
                items.arrayItems[i] = Engine.MakePrefab(item);
            }

            ParticleManager particles = GameObject.Find("ParticleManager").GetComponent<ParticleManager>();
            particles.array_Particle = new GameObject[22];
            // Particle prefab names count up from PARTICLE_HIT_RAINBOW_01.
            for (int i = 0; i < particles.array_Particle.Length; i++) particles.array_Particle[i] = Engine.MakePrefab(new GameObject("Particle_" + (_ConstData.PARTICLE_HIT_RAINBOW_01 + i)));

            FloorNumberManager numbers = pool.GetComponentInChildren<FloorNumberManager>();
            numbers.arrayFloorNumber = new GameObject[10];
            // Ten digit prefabs, FloorNum_0 to FloorNum_9. Session.Show reads them back from the
            // names of the active clones.
            for (int i = 0; i < numbers.arrayFloorNumber.Length; i++) numbers.arrayFloorNumber[i] = Engine.MakePrefab(new GameObject("FloorNum_" + i, typeof(FloorNumberController)));

            // What the Inspector would hold: sizes of the arrays the code indexes, components the code gets from them.
            foreach (Component script in scripts) (script == stage ? (Action<Component, object[]>)Inspector.FillScreen : Inspector.Fill)(script, new object[] {
                "obj_Floor_State", 4, "array_Elevator_Light", 2, "array_White_Key", 3, "array_Black_Key", 3,
                "SFX_Audio", 4, "audio_Once_SFX", 25, "obj_FloorClearKeyPos", 4,
                "BGM_Game_Wait", new[] { typeof(AudioSource) }, "BGM_Game_Play", new[] { typeof(AudioSource) } });
            // Filled as a screen, so its GameObject placeholders join the list that `show` and
            // Report read. The sizes given here fix how many elements those three arrays get.
            Inspector.FillScreen(ui, "a_Stage_RedDot", 6, "rankNumObj", 5, "a_PlayerSpriteIcon", 38);
            // Scripts that were never added to `scripts` are filled here with no sizes, so any of
            // their arrays come out empty.
            foreach (GameObject go in new[] { GameObject.Find("CapsueMachine"), selecter, door, input, GameObject.Find("LeanTouch") })
            {
                // Every MonoBehaviour on each of these objects is filled, not only the first one.
                foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) Inspector.Fill(mb);
            }
        }

        /// <summary>A character: its collider and body on the root, the animated model with hands and effects below.</summary>
        static GameObject MinionPrefab(string name)
        {
            // The trigger capsule sits on the root, next to the Rigidbody and MinionController.
            GameObject root = new GameObject(name, typeof(MinionController), typeof(Rigidbody));
            Collider<CapsuleCollider>(root, true).radius = 0.3f;
            GameObject model = Child(root, "Character", Vector3.zero, typeof(Animator), typeof(SkinnedMeshRenderer), typeof(MinionAniController));
            MinionAniController ani = model.GetComponent<MinionAniController>();
            ani.obj_Hand_Swords = new GameObject[2];
            for (int i = 0; i < ani.obj_Hand_Swords.Length; i++)
            {
                GameObject sword = Child(model, "Sword_" + i, new Vector3(0, 0, 0.6f));
                sword.tag = "Sword_Normal";
                Collider<BoxCollider>(sword, true).size = new Vector3(0.6f, 1, 0.6f);
                // Both hand swords start inactive.
                sword.SetActive(false);
                ani.obj_Hand_Swords[i] = sword;
            }
            ani.obj_Shotgun_Ani = Engine.MakePrefab(new GameObject("ShotgunEffect", typeof(ParticleController)));
            ani.obj_Accessory = new[] { Child(model, "Accessory", Vector3.zero, typeof(MeshRenderer)) };
            // Fills the remaining fields. obj_Sub_Accessory gets one element, and its placeholders
            // are made under the Character object, so each minion prefab has its own.
            Inspector.FillPrefab(ani, "obj_Sub_Accessory", 1);
            MinionController minion = root.GetComponent<MinionController>();
            minion.obj_Character = new[] { model };
            // Runs after obj_Character is set, so that field keeps the real model.
            Inspector.FillPrefab(minion);
            return Engine.MakePrefab(root);
        }
    }
}
