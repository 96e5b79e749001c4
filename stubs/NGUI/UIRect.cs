// Stand-in of the NGUI UI kit: UIRect, the common base of widgets and panels (used only as a component type).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
}
