/*
 * Lazily created singleton that answers connection-status requests. A caller queues either a
 * Callback that receives the status or an owner-tagged Action. The status is then read from
 * Application.internetReachability, every queued item runs once, and both queues are cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using UnityEngine;

public class InternetConnectionStatusProvider
    {
        private InternetConnectionStatusProvider()
        {
            connectionStatus = ConnectionStatus.Disconnected;
            pingOperation = null;
            callbackQueue = new List<Callback>();
			actionsQueue = new List<KeyValuePair<object, Action>>();
        }

        #region singleton
        private static InternetConnectionStatusProvider instance = null;
        public static InternetConnectionStatusProvider Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new InternetConnectionStatusProvider();
                }
                return instance;
            }
        }
        #endregion

        public ConnectionStatus Status
        {
            get { return connectionStatus; }
        }

        /// <summary>
        /// Kept false, so reachability over a carrier data network counts as Disconnected.
        /// </summary>
        private const bool allowCarrierDataNetwork = false;

        private ConnectionStatus connectionStatus = ConnectionStatus.Disconnected;
        private PingOperation pingOperation;
        private List<Callback> callbackQueue;
		private List<KeyValuePair<object, Action>> actionsQueue;

        private void executeCallbacks()
        {
            #region callbacks
            // Count is re-read on each pass, so a request queued by a callback during this loop
            // still runs before the Clear.
            for (int i = 0; i < callbackQueue.Count; i++)
            {
                Callback callback = callbackQueue[i];
                if (callback != null)
                {
                    callback.Invoke(connectionStatus);
                }
            }
            callbackQueue.Clear();
            #endregion

            #region actions
            for (int i = 0; i < actionsQueue.Count; i++)
            {
				KeyValuePair<object, Action> pair = actionsQueue[i];
				// Actions whose owner is null are skipped; the owner is otherwise unused here.
				if (pair.Key != null && pair.Value != null)
				{
					pair.Value();
				}
            }
            actionsQueue.Clear();
            #endregion

            // A callback requested by an action arrives after the callbacks ran, so it gets a pass of
            // its own.
            if (callbackQueue.Count > 0)
            {
                executeCallbacks();
            }
        }

        private IEnumerator processPing()
        {
			yield return Singleton<SyncCode>.Instance.ExecuteOperations(pingOperation);
            connectionStatus = pingOperation.IsSuccess
                ? ConnectionStatus.Connected
                : ConnectionStatus.Disconnected;
            pingOperation = null;
            executeCallbacks();
        }

        /// <summary>
        /// The callback runs synchronously before this returns, unless a status pass is already
        /// running.
        /// </summary>
        public void UpdateStatus(Callback callback)
        {
            callbackQueue.Add(callback);
            updateStatus();
        }
        
		public void UpdateStatus(object owner, Action actionCallback)
        {
			actionsQueue.Add(new KeyValuePair<object, Action>(owner, actionCallback));
            updateStatus();
        }

        private void updateStatus()
        {
            // More than one queued item means a pass is already under way, as when a callback
            // requests again from inside executeCallbacks, and that pass picks the new item up.
            // With one callback queued the sum is 1, so the check proceeds.
            if (callbackQueue.Count + actionsQueue.Count > 1)
            {
                return;
            }
            bool isOnline;

            // Only a local-area network counts as online; NotReachable and anything else give
            // Disconnected.
            switch (Application.internetReachability)
            {
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    isOnline = true;
                    break;
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    isOnline = allowCarrierDataNetwork;
                    break;
                default:
                    isOnline = false;
                    break;
            }

            connectionStatus = isOnline ? ConnectionStatus.Connected : ConnectionStatus.Disconnected;
            executeCallbacks();
        }
    }
