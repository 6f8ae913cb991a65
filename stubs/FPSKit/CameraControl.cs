// Stand-in for the first-person-shooter kit's camera controller; the scripts only hold it.
using UnityEngine;

public class CameraControl : MonoBehaviour
{
}
