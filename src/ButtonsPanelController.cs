/*
 * Runs Hide or Show on every button in the list and hands the resulting scenarios to
 * SyncCode.ExecuteOperations, returning its Coroutine so callers can yield on the whole group.
 */
using System.Collections.Generic;
using Dravonex;
using UnityEngine;
using Assets.Scripts.CommonUI.Buttons;

public class ButtonsPanelController : MonoBehaviour
{
    public List<StandardButtonWidget> Buttons;

    private delegate SyncScenario ButtonMethod(StandardButtonWidget button);

    public Coroutine Hide()
    {
        return executeMethod(button => button.Hide());
    }

    public Coroutine Show()
    {
        return executeMethod(button => button.Show());
    }

    private Coroutine executeMethod(ButtonMethod method)
    {
        ISyncOperation[] scenarios = new ISyncOperation[Buttons.Count];
        for (int i = 0; i < Buttons.Count; i++)
        {
            // Hide and Show always build non-empty lists, so each slot gets a scenario.
            scenarios[i] = method(Buttons[i]);
        }
        return Singleton<SyncCode>.Instance.ExecuteOperations(scenarios);
    }
}
