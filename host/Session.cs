// One run of the game as a player drives it: starts the engine stand-in on a data folder, turns typed commands
// into frames, touches, keys and button clicks, and prints what the screen shows. Tests drive the same class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// A session is driven by calling Start once, then Execute or Frames. Report runs after the
    /// start and after every frame, printing only the changes since the last report.
    /// </summary>
    public class Session
    {
        /// <summary>
        /// Printed verbatim by the help command.
        /// </summary>
        public const string Help =
@"wait S                 run S seconds of frames
frames N               run N frames
key escape             press Escape (the Android back button)
swipe up|down|left|right
tap                    touch the middle of the screen
click [OBJECT.]METHOD [ARG]   press the scene's button whose handler is that method (on UI_Manager_Script by
                       default), with its int or true/false argument
type TEXT              type into the open input field
pause on|off           the app goes to the background and comes back
show                   print what the screen shows
help                   this list
quit                   leave";

        readonly TextWriter m_Out;
        /// <summary>
        /// Names of the placeholders that were visible at the last Report.
        /// </summary>
        HashSet<string> m_Shown = new HashSet<string>();
        /// <summary>
        /// Starts at -1 so the first Report always prints "scene 0 loaded".
        /// </summary>
        int m_Scene = -1;

        /// <summary>
        /// Set by `quit` or when the engine asks to quit. Program's read loop stops on it.
        /// </summary>
        public bool Ended { get; private set; }

        public Session(TextWriter output)
        {
            m_Out = output;
        }

        public void Start(string dataDir, int seed)
        {
            // The engine is reset before the data folder, saved prefs, seed and scenes are set up.
            // The seed is set before LoadScene(0), so the same seed starts from the same random
            // state when the first scene is built.
            Engine.Reset();
            if (dataDir != null) Application.persistentDataPath = Path.GetFullPath(dataDir);
            PlayerPrefs.Reload();
            UnityEngine.Random.InitState(seed);
            Scenes.Register();
            Engine.LoadScene(0);
            Report();
        }

        public void Frames(int count)
        {
            // Stops early once Ended is set. The quit request is checked after that frame's
            // Report, so the last frame's changes still print.
            for (int i = 0; i < count && !Ended; i++)
            {
                Engine.Frame();
                Report();
                if (Engine.QuitRequested) Ended = true;
            }
        }

        public void Wait(float seconds)
        {
            // Rounds to whole frames. For example, with a frame time of 0.02 s, `wait 1` runs 50
            // frames, and a wait under half a frame runs none.
            Frames((int)Math.Round(seconds / Engine.FrameTime));
        }

        /// <summary>Prints a scene change and the placeholders that appeared or went away in the last frame.</summary>
        void Report()
        {
            // Stamped with unscaled time, so the times still advance while the time scale is 0.
            string at = string.Format("  [{0:0.00}s]", Time.unscaledTime);
            if (Engine.LoadedScene != m_Scene)
            {
                m_Scene = Engine.LoadedScene;
                // A new scene clears the remembered names, so everything visible after the load is
                // reported as shown.
                m_Shown.Clear();
                m_Out.WriteLine(at + " scene " + m_Scene + " loaded");
            }
            HashSet<string> now = new HashSet<string>(Visible());
            List<string> shown = now.Where(n => !m_Shown.Contains(n)).ToList();
            List<string> hidden = m_Shown.Where(n => !now.Contains(n)).ToList();
            if (shown.Count > 0) m_Out.WriteLine(at + " shown: " + string.Join(", ", shown));
            if (hidden.Count > 0) m_Out.WriteLine(at + " hidden: " + string.Join(", ", hidden));
            m_Shown = now;
        }

        static IEnumerable<string> Visible()
        {
            // UI sits in screen pixels (a panel's buttons near its own origin); a button moved well past the
            // edge, where the screens park them, is out of sight.
            foreach (GameObject go in Inspector.Placeholders)
            {
                Vector3 p = go ? go.transform.position : Vector3.zero;
                // Destroyed placeholders are skipped. The margin is 250 pixels on each side, so a
                // button at x = -200 counts as visible and one at x = -300 does not.
                if (go && go.activeInHierarchy && p.x > -250 && p.x < Screen.width + 250 && p.y > -250 && p.y < Screen.height + 250) yield return go.name;
            }
        }

        public void Execute(string line)
        {
            // Splits into at most two words, so the rest keeps its spaces. For example, `type my
            // name` gives "my name".
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            string rest = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "wait":
                    // Invariant culture, so "0.5" parses the same whatever the machine's locale.
                    Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "frames":
                    Frames(int.Parse(rest));
                    break;
                case "key":
                    // Always presses Escape, whatever words follow `key`.
                    Input.Enqueue(null, KeyCode.Escape);
                    Frames(1);
                    break;
                case "tap":
                    // A zero step with one move gives down, a move in place and up: three queued
                    // touch frames.
                    Gesture(Vector2.zero, 1);
                    break;
                case "swipe":
                    // Any word other than up, down or left counts as right.
                    Vector2 dir = rest == "up" ? new Vector2(0, 1) : rest == "down" ? new Vector2(0, -1) : rest == "left" ? new Vector2(-1, 0) : new Vector2(1, 0);
                    // Six moves of 80 pixels carry the finger 480 pixels from the middle.
                    Gesture(dir * 80f, 6);
                    break;
                case "click":
                    Click(rest);
                    Frames(1);
                    break;
                case "type":
                    // Every InputField in the scene gets the text, not only a focused one.
                    foreach (InputField field in Object.FindObjectsOfType<InputField>()) field.text = rest;
                    break;
                case "pause":
                    // "on" sends true, and any other word sends false.
                    Engine.SendToAll("OnApplicationPause", rest == "on");
                    Frames(1);
                    break;
                case "show":
                    Show();
                    break;
                case "help":
                    m_Out.WriteLine(Help);
                    break;
                case "quit":
                    Ended = true;
                    break;
                default:
                    m_Out.WriteLine("unknown command; `help` lists them");
                    break;
            }
        }

        /// <summary>A finger down in the middle of the screen, moved by step for the given frames, then lifted.</summary>
        void Gesture(Vector2 step, int moves)
        {
            // The gesture starts in the middle of the screen. It queues one touch entry per frame,
            // and Frames(moves + 2) runs exactly as many frames as entries were queued.
            Vector2 pos = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
            Input.Enqueue(new[] { new Touch { position = pos, phase = TouchPhase.Began } });
            for (int i = 0; i < moves; i++)
            {
                pos += step;
                Input.Enqueue(new[] { new Touch { position = pos, deltaPosition = step, phase = TouchPhase.Moved } });
            }
            Input.Enqueue(new[] { new Touch { position = pos, phase = TouchPhase.Ended } });
            Frames(moves + 2);
        }

        /// <summary>What a Button's onClick does: calls the public method on the scripts of the named object, when a
        /// button of the scene has it as its handler (Scenes.Buttons).</summary>
        public void Click(string spec)
        {
            string[] parts = spec.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return;
            // With no dot, or with a leading dot, the target stays UI_Manager_Script.
            string target = "UI_Manager_Script", method = parts[0];
            int dot = method.LastIndexOf('.');
            if (dot > 0)
            {
                target = method.Substring(0, dot);
                method = method.Substring(dot + 1);
            }
            // Only handlers listed for the loaded scene may be called. This applies even to
            // methods the object does have.
            if (!Scenes.Buttons(Engine.LoadedScene).Contains(target + "." + method))
            {
                m_Out.WriteLine("no button " + method);
                return;
            }
            // true and false become a bool, and anything else goes through int.Parse. For example,
            // `click PurchaseItem 3` passes the int 3.
            object[] args = parts.Length < 2 ? new object[0] : parts[1] == "true" || parts[1] == "false" ? new object[] { parts[1] == "true" } : new object[] { int.Parse(parts[1]) };
            // GameObject.Find returns active objects only, hence the "no active object" message.
            GameObject go = GameObject.Find(target);
            if (go == null)
            {
                m_Out.WriteLine("no active object " + target);
                return;
            }
            foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
            {
                // Matches on the exact argument types, so the overload taking the given int or
                // bool is chosen. The first script that has it is invoked, and the loop stops
                // there.
                MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null);
                if (m == null) continue;
                try
                {
                    m.Invoke(script, args);
                }
                catch (TargetInvocationException e)
                {
                    // An exception thrown by the handler is logged through the engine instead of
                    // ending the session.
                    Engine.LogException(e.InnerException);
                }
                return;
            }
            m_Out.WriteLine("no public method " + method + " on " + target);
        }

        /// <summary>
        /// The map, top row first: # wall or block, D closed exit door, O open door, H hero, T rescued victim,
        /// V waiting victim, Z zombie, i item, . floor.
        /// </summary>
        void ShowMap()
        {
            ArrayManager array = GameObject.Find("ArrayManager").GetComponent<ArrayManager>();
            int[,] tiles = array.g_ObjectTileArray;
            bool any = false;
            // An all-zero tile array means no map is laid out yet, so nothing is printed.
            foreach (int t in tiles) any |= t != 0;
            if (!any) return;
            int h = tiles.GetLength(0), w = tiles.GetLength(1);
            char[,] map = new char[h, w];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int t = tiles[y, x];
                    // Every tile code at or above MAP_TIME_WALL is drawn as a wall. Unknown lower
                    // codes are drawn as floor.
                    map[y, x] = t >= _ConstData.MAP_TIME_WALL ? '#' : t == _ConstData.MAP_TILE_FORCECLOSE_EXITDOOR ? 'D' : t == _ConstData.MAP_TILE_NORMAL_EXITDOOR ? 'O' : '.';
                }
            }
            Vector3 origin = array.g_MinionCreatePos.transform.position;
            // World position relative to the origin, rounded, with x as the column and z as the
            // row. For example, a zombie at (103.4, 0, 101.6) marks cell x 3, row 2. Cells off the
            // map are ignored.
            void Mark(Component c, char mark)
            {
                Vector3 p = c.transform.position - origin;
                int x = (int)Math.Round(p.x), y = (int)Math.Round(p.z);
                if (y >= 0 && y < h && x >= 0 && x < w) map[y, x] = mark;
            }
            // Later marks overwrite earlier ones on the same cell, so a minion hides a zombie and
            // a zombie hides an item.
            foreach (ItemController item in Object.FindObjectsOfType<ItemController>()) Mark(item, 'i');
            foreach (MonsterManager zombie in Object.FindObjectsOfType<MonsterManager>()) Mark(zombie, 'Z');
            foreach (MinionController minion in Object.FindObjectsOfType<MinionController>())
            {
                // The checks run in order: the HeadMinion tag first, then a waiting state, then a
                // tail index of 0 or more. A minion that matches none is left unmarked.
                if (minion.CompareTag("HeadMinion")) Mark(minion, 'H');
                else if (minion.GetMinionState() == MinionState.WAIT_FOR_HEAD) Mark(minion, 'V');
                else if (minion.GetSnakeTailIndex() >= 0) Mark(minion, 'T');
            }
            // Printed from the highest row down, so larger z appears at the top.
            for (int y = h - 1; y >= 0; y--)
            {
                char[] row = new char[w];
                for (int x = 0; x < w; x++) row[x] = map[y, x];
                m_Out.WriteLine("  " + new string(row));
            }
        }

        public void Show()
        {
            m_Out.WriteLine("scene " + Engine.LoadedScene + ", time " + Time.time.ToString("0.00") + "s");
            // The save line is printed only once a GameManager instance exists.
            if (GameManager.Instance != null)
            {
                GameManager gm = GameManager.Instance;
                m_Out.WriteLine("save: keys " + gm.N_keyCount + ", unlocked floor " + gm.N_UnLockedFloorNum + ", cleared floor " + gm.N_ClearedFloorNum
                    + ", nickname '" + gm.SaveData.SaveData_NickName + "'");
            }
            GameObject audio = GameObject.Find("AudioManager");
            if (audio != null)
            {
                // BGM_Game_Play was given an AudioSource when the game scene was filled, so this
                // lookup finds one.
                AudioSource bgm = audio.GetComponent<AudioManager>().BGM_Game_Play.GetComponent<AudioSource>();
                m_Out.WriteLine("sound: bgm " + (bgm.isPlaying ? "playing" : "paused") + ", effects " + (GameManager.Instance.B_SoundEffect_On ? "on" : "off")
                    + ", mixer " + (UnityEngine.Audio.AudioMixerSnapshot.Current != null ? UnityEngine.Audio.AudioMixerSnapshot.Current.name : "-")
                    + ", time scale " + Time.timeScale + ", effects played " + AudioSource.Played.Count);
            }
            GameObject states = GameObject.Find("GameStateManager");
            if (states != null)
            {
                m_Out.WriteLine("state " + states.GetComponent<GameStateManager>().GetGameState() + ", floor " + GameManager.Instance.N_Selected_Floor
                    + ", stage " + GameManager.Instance.N_Floor_Stage_Count + ", player " + GameManager.Instance.N_PlayerCharacter);
                ShowMap();
            }
            m_Out.WriteLine("shown: " + string.Join(", ", Visible()));
            foreach (FloorController floor in Object.FindObjectsOfType<FloorController>())
            {
                string digits = "";
                // The digits are read from the active children's names, with the prefix and
                // "(Clone)" stripped. For example, active children FloorNum_1(Clone) and
                // FloorNum_2(Clone) print "12".
                foreach (Transform digit in floor.GetFloorNumParentObj().transform) if (digit.gameObject.activeSelf) digits += digit.name.Replace("FloorNum_", "").Replace("(Clone)", "");
                m_Out.WriteLine("elevator floor " + floor.GetFloorNum() + " at y " + floor.transform.localPosition.y.ToString("0") + ", digits " + digits);
            }
            foreach (TextMesh text in Object.FindObjectsOfType<TextMesh>())
            {
                if (!string.IsNullOrEmpty(text.text)) m_Out.WriteLine("text " + text.name + ": " + text.text);
            }
            foreach (Text text in Object.FindObjectsOfType<Text>())
            {
                if (!string.IsNullOrEmpty(text.text)) m_Out.WriteLine("text " + text.name + ": " + text.text);
            }
            foreach (Image image in Object.FindObjectsOfType<Image>())
            {
                // Only images that are not fully filled are listed, such as gauges partway
                // through.
                if (image.fillAmount < 1f) m_Out.WriteLine("fill " + image.name + ": " + image.fillAmount.ToString("0.00"));
            }
        }
    }
}
