// Stand-ins for namespaces the scripts import and use nothing from: Unity's navigation
// (UnityEngine.AI) and the standard image effects (UnityStandardAssets.ImageEffects).
namespace UnityEngine.AI
{
    internal class NavMesh
    {
    }
}

namespace UnityStandardAssets.ImageEffects
{
    internal class ImageEffects
    {
    }
}
