// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network is reached. Once initialized
// with a game id, every placement is ready and a shown ad is watched to its end; before that, a
// show fails.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static string gameId;

        public static void Initialize(string gameId, bool testMode) => Advertisement.gameId = gameId;

        public static bool IsReady(string placementId) => !string.IsNullOrEmpty(gameId);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            bool ready = IsReady(placementId);
            if (ready) Debug.Log("Unity ad shown: " + (placementId ?? "default placement"));
            showOptions.resultCallback?.Invoke(ready ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
