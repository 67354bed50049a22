// Stand-in helper (not a Unity API): runs the answers of the outside-service stand-ins (store, ads, the
// publisher's server) on a later frame, as a real service answers after the call has returned.
// Pending answers are dropped by Engine.Reset, which also resets the stand-ins' test switches (OnReset).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Later
    {
        class Call
        {
            public int frame;
            public Action action;
        }

        static readonly List<Call> s_Calls = new List<Call>();
        static readonly List<Action> s_Resets = new List<Action>();
        static bool s_Hooked;

        // One hook for all the services, added on first use. Later hooks would be added while Engine walks its
        // hook list when a service's first use is inside an answer.
        static void Hook()
        {
            if (s_Hooked) return;
            s_Hooked = true;
            Engine.AddFrameHook(RunDue, () =>
            {
                s_Calls.Clear();
                foreach (Action reset in s_Resets) reset();
            });
        }

        /// <summary>Runs the action on the next frame; an exception it throws is logged like a script's.</summary>
        public static void Run(Action action)
        {
            Hook();
            s_Calls.Add(new Call { frame = Time.frameCount, action = action });
        }

        static void RunDue()
        {
            foreach (Call call in s_Calls.ToArray())
            {
                if (call.frame >= Time.frameCount) continue;
                s_Calls.Remove(call);
                try
                {
                    call.action();
                }
                catch (Exception e)
                {
                    Engine.LogException(e);
                }
            }
        }

        /// <summary>Registers a reset for a stand-in's per-run static state (its test switches).</summary>
        public static void OnReset(Action reset)
        {
            Hook();
            s_Resets.Add(reset);
        }
    }
}
