// Stand-in for the tweening library (DG.Tweening): only the delayed call, run on the stand-in
// engine's clock; like the library's, it ignores the time scale.
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public static class DOTween
    {
        public static void DelayedCall(float delay, TweenCallback callback) => Engine.After(delay, false, null, () => callback());
    }
}
