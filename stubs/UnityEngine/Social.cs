// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms (the platform's achievements and
// leaderboards, Google Play Games / Game Center): the local user is not signed in; every report and UI call
// is recorded in Social.Calls and logged, and report callbacks get false. Engine.Reset empties Calls.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string id { get; }
        string userName { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
    }

    class LocalUser : ILocalUser
    {
        public string id { get { return ""; } }
        public string userName { get { return ""; } }
        public bool authenticated { get { return false; } }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>Every report and UI call of this run, in order, e.g. "ReportScore 12 leaderboard_id".</summary>
        public static readonly List<string> Calls = new List<string>();

        static readonly ILocalUser s_LocalUser = new LocalUser();

        static Social()
        {
            Later.OnReset(() => Calls.Clear());
        }

        public static ILocalUser localUser { get { return s_LocalUser; } }

        public static void ShowLeaderboardUI() { Record("ShowLeaderboardUI"); }

        public static void ShowAchievementsUI() { Record("ShowAchievementsUI"); }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Record("ReportScore " + score + " " + board);
            if (callback != null) callback(false);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Record("ReportProgress " + achievementID + " " + progress.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (callback != null) callback(false);
        }

        static void Record(string call)
        {
            Calls.Add(call);
            Debug.Log("Social." + call + " (not signed in)");
        }
    }
}
