// Stand-in for the rewarded-video ad service, which is outside code and not rebuilt: it has a video,
// unless a test takes it away, and reports each video shown as watched to the end.
using UnityEngine;

public static class RewardedVideoAd
{
    public static bool HasVideo = true;

    public static void Show(System.Action onWatched)
    {
        Debug.Log("Rewarded video watched to the end");
        onWatched();
    }
}
