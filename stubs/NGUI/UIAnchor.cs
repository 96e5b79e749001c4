// Stand-in of the NGUI UI kit: UIAnchor. Anchoring only serves drawing, which the stand-in does not do;
// Update is kept as the receiver of the "Update" message that popups send to their anchors.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	void Update()
	{
	}
}
