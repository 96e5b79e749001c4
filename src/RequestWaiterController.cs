/*
 * Animates the waiting boxes. Each box in turn rises 15 units and sinks back, taking 0.5 s each
 * way, and the cycle repeats as long as the coroutine runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Dravonex;

public class RequestWaiterController : MonoBehaviour
{
	public List<GameObject> Boxes;
	private List<float> bottomY;
	private List<float> topY;


	/// <summary>
	/// Rest and raised heights are captured once, by index, so Boxes must keep its order and size
	/// after Awake.
	/// </summary>
	void Awake ()
	{
		bottomY = new List<float>();
		topY = new List<float>();
		foreach (GameObject box in Boxes)
		{
			bottomY.Add(box.transform.localPosition.y);
			topY.Add(box.transform.localPosition.y + 15);
		}
	}

	void OnEnable()
	{
		// Puts every box back at rest before restarting, since an earlier run may have stopped
		// with a box raised.
		for (int i=0;i<Boxes.Count;i++)
		{
			Vector3 pos = Boxes[i].transform.localPosition;
			pos.y = bottomY[i];
			Boxes[i].transform.localPosition = pos;
		}
		StartCoroutine(animateCoroutine());
	}



	private IEnumerator animateCoroutine()
	{
		while (Boxes.Count > 0)
		{
			for (int i=0; i<Boxes.Count;i++)
			{
				GameObject box = Boxes[i];
				// A destroyed box ends the whole animation, not just its own step.
				if (box == null)
					yield break;

				Vector3 pos = box.transform.localPosition;
				pos.y = topY[i];

				yield return Singleton<SyncCode>.Instance.ExecuteOperations(
					Singleton<TweenPerformer>.Instance.MoveTo(
						box,
						pos,
						0.5f, EaseType.SineInOut, TweenContext.LocalPoint));

				if (box == null)
					yield break;

				pos = box.transform.localPosition;
				pos.y = bottomY[i];

				yield return Singleton<SyncCode>.Instance.ExecuteOperations(
					Singleton<TweenPerformer>.Instance.MoveTo(
						box,
						pos,
						0.5f, EaseType.SineInOut, TweenContext.LocalPoint));
			}
		}
	}
}
