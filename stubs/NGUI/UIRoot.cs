// Stand-in of the NGUI UI kit: UIRoot keeps its fitting settings and the manual height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public bool fitWidth;
	public bool fitHeight;
	public int manualHeight;
}
