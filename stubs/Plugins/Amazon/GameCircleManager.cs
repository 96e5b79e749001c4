// Stand-in of the Amazon GameCircle SDK: the manager object the game adds; GameCircle callbacks arrive on a later
// frame through SdkCallbacks.
using UnityEngine;

public class GameCircleManager : MonoBehaviour
{
}
