/*
 * Lays out a row of scenes and slides between them horizontally. Initialize shifts each scene's
 * content one width left or right of the current index and hides every button panel; OnAfterShow
 * then shows the current scene's panel. OpenNext and OpenPrev step the index and run motion.
 * Motion locks colliders, waits, tweens both scenes' content by one width together, swaps which
 * button panel is visible, then unlocks.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Dravonex;


public class SliderSceneLoader : Singleton<SliderSceneLoader>
{
	private Vector3 moveToFitW;
	private Vector3 moveToFitH;
	private List<ISceneInfoProvider> creepScenes = new List<ISceneInfoProvider>();
	private int current;
	
	protected override void Init(GameObject root)
	{
		moveToFitW = new Vector3(App.BaseLayoutW + 2f, 0f, 0f);
		moveToFitH = new Vector3(App.LayoutW + 2f, 0f, 0f);
	}
	
	public void Initialize(params ISceneInfoProvider[] scenesInfoProvider)
	{
		// A call with no providers keeps the previous list and positions untouched.
		if (scenesInfoProvider.Length == 0)
		{
			return;
		}
		
		creepScenes = new List<ISceneInfoProvider>(scenesInfoProvider);
		
		for (int i = 0; i < creepScenes.Count; i++)
		{
			foreach (var kv in creepScenes[i].GetContent())
			{
				foreach (var contentItem in kv.Value)
				{
					// Each non-current scene sits exactly one width off, not i widths. With
					// current 0 and three scenes, scenes 1 and 2 both start at +width. Opening the
					// next scene moves 0 to -width and 1 to 0. Scene 2 waits at +width until its
					// turn.
					if (i < current)
					{
						contentItem.transform.localPosition -= moveTo(kv.Key, false);
					}
					else if (i > current)
					{
						contentItem.transform.localPosition += moveTo(kv.Key, true);
					}
				}
			}
			
			if (creepScenes[i].GetButtonsPanel() != null)
			{
				creepScenes[i].GetButtonsPanel().Hide();
			}
		}
	}
	
	public void OnAfterShow()
	{
		if (creepScenes.Count > 0 &&
		    creepScenes[current].GetButtonsPanel() != null)
		{
			creepScenes[current].GetButtonsPanel().Show();
		}

	}

	public Coroutine OpenNext(float waitTime)
	{
		// The index is advanced before motion starts, so current already names the target. With no
		// scenes, or at the last one, nothing runs and null is returned.
		return current >= creepScenes.Count - 1 ?
			null : StartCoroutine(motion(false, waitTime, creepScenes[current], creepScenes[++current]));
	}
	
	public Coroutine OpenPrev(float waitTime)
	{
		return current == 0 ?
			null : StartCoroutine(motion(true, waitTime, creepScenes[current], creepScenes[--current]));
	}
	
	private IEnumerator motion(bool positive, float waitTime, ISceneInfoProvider prev, ISceneInfoProvider next)
	{
		OverlieSingleton.Instance.LockAllColliders();
		
		yield return new WaitForSeconds(waitTime);
		
		var items = new List<ISyncScenarioItem>(prev.GetContent().Count + next.GetContent().Count);
		
		items.AddRange(moveContent(prev, positive));
		items.AddRange(moveContent(next, positive));

		CompositeItem compositeItem = new CompositeItem(items);
		
		compositeItem.Play();
		
		yield return Singleton<SyncCode>.Instance.ExecuteOperations(compositeItem);
		
		if (prev.GetButtonsPanel() != null)
		{
			prev.GetButtonsPanel().Hide();
		}
		if (next.GetButtonsPanel() != null)
		{
			next.GetButtonsPanel().Show();
		}
		
		OverlieSingleton.Instance.UnlockAllColliders();
	}
	
	private IEnumerable<ISyncScenarioItem> moveContent(ISceneInfoProvider sceneInfoProvider, bool positive)
	{
		foreach (var kv in sceneInfoProvider.GetContent())
		{
			foreach (var contentItem in kv.Value)
			{
				// Inactive objects jump straight to the new offset instead of being tweened, so
				// they still end up aligned with their scene.
				if (!contentItem.activeInHierarchy)
				{
					contentItem.transform.localPosition += moveTo(kv.Key, positive);
					continue;
				}
				
				yield return new TweenMoveToScenarioItem(contentItem, contentItem.transform.localPosition + moveTo(kv.Key, positive),
				                                         0.5f, EaseType.Linear, TweenContext.LocalPoint);
			}
		}
	}
	
	private Vector3 moveTo(UIRoot uiRoot, bool positive)
	{
		Singleton<DebugController>.Instance.LogError("uiRoot.fitHeight: " + uiRoot.fitHeight +
		                                             " moveTo: " + (uiRoot.fitHeight ? moveToFitW : moveToFitH));
		// Roots with fitWidth move by BaseLayoutW + 2, others by LayoutW + 2. When positive is
		// false the offset is negated, moving content left.
		return (uiRoot.fitWidth ? moveToFitW : moveToFitH) * (positive ? 1 : - 1);
	}
}
