/*
 * Turns the prefab's click and close events into the base controller's notifications, logging each
 * one first.
 */
using Assets.Extensions.Dravonex.DravonexAds.AdsProviders;
using UnityEngine;

namespace Assets.Extensions.Dravonex.DravonexAds.AdsProviders
{
    public class CreepDravonexAdsPrefabController : DravonexAdsPrefabController
    {

        /// <summary>
        /// Logs, then raises the base class's click-open notification.
        /// </summary>
        void onClickEvent()
        {
            Singleton<DebugController>.Instance.Log("CreepDravonexAdsPrefabController.onClickEvent");
            RaiseOnClickOpen();
        }

        void onCloseEvent()
        {
            Singleton<DebugController>.Instance.Log("CreepDravonexAdsPrefabController.onCloseEvent");
            RaiseOnClickClose();
        }
    }
}
