// Stand-in for the touch-input kit's input class (ControlFreak2.CF2Input): it reads the
// stand-in engine's Input.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKeyUp(KeyCode key) => Input.GetKeyUp(key);
    }
}
