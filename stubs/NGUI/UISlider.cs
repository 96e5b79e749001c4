// Stand-in of the NGUI UI kit: UISlider keeps its value; nothing is drawn.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[SerializeField] float mValue;

	public float value
	{
		get { return mValue; }
		set { mValue = value; }
	}
}
