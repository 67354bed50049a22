// Test helper: a host session on a fresh temporary data folder with a fixed seed, its output kept.
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public sealed class Play
    {
        public readonly StringWriter Output = new StringWriter();
        public readonly Session Session;
        public readonly string Data;

        public Play(string data = null)
        {
            Data = data ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Session = new Session(Output);
            Session.Start(Data, 1);
        }

        public Play Run(params string[] commands)
        {
            foreach (string c in commands) Session.Execute(c);
            return this;
        }

        /// <summary>A returning player's save: a nickname, the keys and the cleared floors given.</summary>
        public Play Saved(int keys, int cleared)
        {
            GameManager gm = GameManager.Instance;
            gm.N_keyCount = gm.SaveData.SaveData_Key_Count = keys;
            gm.N_ClearedFloorNum = gm.SaveData.SaveData_Clear_Floor = cleared;
            gm.N_UnLockedFloorNum = gm.SaveData.SaveData_Unlocked_Floor = Math.Max(1, cleared);
            gm.SaveData.SaveData_NickName = "Tester";
            gm.SaveData.SaveData_HasNickName = true;
            gm.N_SeasonCharacterPercent = 0;
            gm.Save();
            return this;
        }

        /// <summary>Skips the intro and leaves the title for the floor select.</summary>
        public Play ToFloorSelect()
        {
            return Run("key escape", "wait 3", "tap", "wait 2");
        }

        public static int State
        {
            get { return GameObject.Find("GameStateManager").GetComponent<GameStateManager>().GetGameState(); }
        }

        public static bool Shown(string name)
        {
            GameObject go = GameObject.Find(name);
            return go != null && go.activeInHierarchy;
        }

        /// <summary>The cell {row, column} of the first minion with the tag.</summary>
        public static int[] Cell(string tag)
        {
            foreach (MinionController m in UnityEngine.Object.FindObjectsOfType<MinionController>())
            {
                if (m.CompareTag(tag)) return new[] { m.GetCurYPos(), m.GetCurXPos() };
            }
            return null;
        }
    }
}
