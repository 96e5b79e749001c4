/*
 * Event names and context for the top panel; the string values match the literal cases in
 * TopPanelSubsceneController.UpdateData.
 */
using Dravonex;
using UnityEngine;

public class TopPanelSubsceneEvents
{
    public const string SetScoreValueEvent = "SetScoreValue";
    public const string LoadSubsceneMainEvent = "LoadSubsceneMainEvent";
    public const string SetGameStateEvent = "SetGameState";
}

public class TopPanelSubsceneContext
{
    public int Score;
    public GameState GameState;
}
