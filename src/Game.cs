/*
 * A singleton that owns the player profile: Init loads it through SerializationManager or creates
 * a new Player, and the profile is saved whenever the application is paused. It also keeps one
 * reminder notification per player, set NotificationTimeSpan (one day) ahead. updateNotification
 * removes the stored notification first and only then creates a new one, whose ID is stored on the
 * player.
 */
using System;
using Dravonex;
using Assets.Scripts.Common.Gadgets.Responses;
using Assets.Scripts.CommonImpl.Gadgets;
using Assets.Scripts.GameCore;
using Config;
using UnityEngine;


public class Game : Singleton<Game>
{
    private Player player;

    public const string NotificationText = "Creeps can not walk, help them! Come back soon to the game!";
    public const string NotificationTitle = "Creeps";

    public static readonly TimeSpan NotificationTimeSpan = TimeSpan.FromDays(1);

    public Player Player { get { return player; } }

    protected override void Init(GameObject root)
    {
        player = SerializationManager.LoadProfile() ?? new Player();

        updateNotification();
    }

    void OnApplicationQuit()
    {
    }

    void OnApplicationPause(bool pauseStatus)
    {
        DebugController.Instance.LogWarning(string.Format("Application paused. pauseStatus = {0}", pauseStatus ? "true" : "false"));
        if (pauseStatus)
        {
            // Only the transition into pause saves; resuming with false just logs.
            SerializationManager.SaveProfile(player);
        }
    }

    private void updateNotification()
    {
        // With no stored ID there is nothing to remove, so a notification is created straight
        // away; if a removal fails, no new one is created and the old ID is kept.
        if (string.IsNullOrEmpty(player.NotificationID))
        {
            createNotification();
            return;
        }
        SyncCode.Instance.StartCoroutine(CreepGadgetManager.Instance.RemoveNotification(player.NotificationID, delegate(GadgetResponse response)
        {
            DebugController.Instance.Log(string.Format("remove notification '{0}' is {1}", player.NotificationID, response.IsSuccess ? "succeeded" : "failed"));
            if (response.IsSuccess)
            {
                createNotification();
            }
        }));
    }

    private void createNotification()
    {
        SyncCode.Instance.StartCoroutine(CreepGadgetManager.Instance.CreateNotification(NotificationTitle, NotificationText, NotificationTimeSpan, delegate(GadgetResponseWithItem<string> response)
        {
            DebugController.Instance.Log(string.Format("create notification '{0}' is {1}", response.Item, response.IsSuccess ? "succeeded" : "failed"));
            if (response.IsSuccess)
            {
                // The ID is stored only on success, so a failed creation leaves NotificationID
                // unchanged.
                player.NotificationID = response.Item;
            }
        }));
    }

    private void createMesh()
	{
	}
}
