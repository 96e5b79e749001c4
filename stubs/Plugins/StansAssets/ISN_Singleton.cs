// Stand-in for Stan's Assets' shared base (used by the iOS Native plugin): the same singleton as SA_Singleton.
using UnityEngine;

public abstract class ISN_Singleton<T> : SA_Singleton<T> where T : MonoBehaviour
{
}
