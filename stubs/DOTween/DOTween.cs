// Stand-in for the tweening library (DG.Tweening): only the delayed call, run on the stand-in
// engine's unscaled clock.
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public static class DOVirtual
    {
        public static void DelayedCall(float delay, TweenCallback callback) => Engine.After(delay, false, null, () => callback());
    }
}
