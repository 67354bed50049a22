// Stand-in for Unity Ads (UnityEngine.Advertisements, the Advertisement.Show / ShowOptions API): initialized
// and ready; a shown ad is "watched to the end" and reports ShowResult.Finished on a later frame. A test's own
// call `Advertisement.NoVideo = true` makes it have no video: not ready, and a Show reports Failed.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed = 0,
        Skipped = 1,
        Finished = 2
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>Test switch: no ad to show. Nothing in the game or host sets it; Engine.Reset clears it.</summary>
        public static bool NoVideo;

        static Advertisement()
        {
            Later.OnReset(() => NoVideo = false);
        }

        public static bool isInitialized { get { return true; } }

        public static bool IsReady() { return !NoVideo; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = NoVideo ? ShowResult.Failed : ShowResult.Finished;
            Debug.Log("Advertisement.Show(" + (placementId ?? "default") + ")" + (NoVideo ? ": no video" : ""));
            Later.Run(() =>
            {
                Debug.Log("Advertisement: " + result);
                if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(result);
            });
        }
    }
}
