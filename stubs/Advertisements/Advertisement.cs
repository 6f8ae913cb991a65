// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no video is played; it prints
// what the user would see. Placements are ready once initialized, and a Show with options
// reports the viewer's outcome: Finished, unless a test sets another.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;
        internal static ShowResult outcome;

        internal static void Reset()
        {
            initialized = false;
            outcome = ShowResult.Finished;
        }

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId) => Show(placementId, null);

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Ad: " + placementId + " shown");
            options?.resultCallback(outcome);
        }
    }
}
