/*
 * Keeps the top score panel in step with subscene events: UpdateData casts the context and
 * dispatches on the event name. Depending on the event it sets the label text, activates the panel
 * at full alpha, or asks the subscene manager to fade or show it. Unknown event names do nothing.
 */
using UnityEngine;

public class TopPanelSubsceneController : MonoBehaviour, ISubsceneObjectController
{
	public UILabel ScoreLabel;
	
	private UIPanel uiPanel;
	private TweenObject tween;
	
	private void Awake()
	{
		uiPanel = gameObject.GetComponent<UIPanel>();
	}

	#region ISubsceneObjectController implementation

	public void UpdateData(string eventType, object contextObject)
	{
		// The cast comes before the switch, so a context of another type throws even for an event
		// name that is then ignored.
		TopPanelSubsceneContext context = (TopPanelSubsceneContext)contextObject;
		
		switch (eventType)
		{
			case "SetScoreValue":
				onSetScoreValueEvent(context);
				break;
			case "LoadSubsceneMainEvent":
				onLoadSubsceneMainEvent(context);
				break;
			case "SetGameState":
				onSetGameStateEvent(context);
				break;
		}
	}

	#endregion
	
	private void onSetScoreValueEvent(TopPanelSubsceneContext context)
	{
		ScoreLabel.text = string.Format("{0}", context.Score);
	}
	
	private void onLoadSubsceneMainEvent(TopPanelSubsceneContext context)
	{
		gameObject.SetActive(true);
		uiPanel.alpha = 1f;
	}
	
	private void onSetGameStateEvent(TopPanelSubsceneContext context)
	{
		// Game states other than Ended and Prepare leave the panel as it is.
		switch (context.GameState)
		{
			case GameState.Ended:
				Singleton<SubsceneManager>.Instance.UpdateView(SubsceneViewActionType.FADE, 0.5f, "MainSceneTopPanel");
				break;
			case GameState.Prepare:
				Singleton<SubsceneManager>.Instance.UpdateView(SubsceneViewActionType.SHOW, 0.1f, "MainSceneTopPanel");
				break;
		}
	}
}
