/*
 * House ads built from prefabs in Resources. DravonexBanner and DravonexInterstitial each create a
 * DravonexAds root from a prefab path and load the ad prefabs of a folder, in the order Shuffle
 * leaves them. They then hand those prefabs to the root one after another, starting again at the
 * first. Show and Close start coroutines on the SyncCode instance that activate the root, fade it
 * over 0.3 seconds and then deactivate it, raising OnOpened or OnClosed once the fade ends. The
 * banner's content changes at most once per ChangeBannerAfterSeconds. The interstitial's content
 * changes only on Reload, and a click on either of its buttons closes it.
 */
namespace Assets.Extensions.Dravonex.DravonexAds.AdsProviders
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using global::Dravonex;
    using UnityEngine;

    public class DravonexBanner
    {
        private readonly DravonexAds behaviour;

        private readonly IDravonexAdsSettings settings;

        private readonly IList<GameObject> prefabs;

        /// <summary>
        /// Index of the prefab last handed out; starting at -1 makes the first getNextPrefab return
        /// index 0.
        /// </summary>
        private int current = -1;

        /// <summary>
        /// MinValue makes the first Update pass the interval check, so the first call always sets
        /// content.
        /// </summary>
        private DateTime lastUpdate = DateTime.MinValue;

        public DravonexBanner(IDravonexAdsSettings settings)
        {
            this.settings = settings;

            this.behaviour = DravonexAds.Create(settings.BannersPrefabPath);
            this.behaviour.OnClickOpen += this.behaviour_OnClickOpen;

            this.prefabs = Resources.LoadAll<GameObject>(settings.BannersFolder);
            this.prefabs.Shuffle();
        }

        public event Action OnOpened;

        public event Action OnClosed;

        public event Action OnClicked;

        public void Show()
        {
            SyncCode.Instance.StartCoroutine(this.showCorutine());
        }

        public void Close()
        {
            SyncCode.Instance.StartCoroutine(this.closeCorutine());
        }

        /// <summary>
        /// Changes content and returns true only once ChangeBannerAfterSeconds have passed since
        /// the last change, measured on local DateTime.Now. With 30 seconds and a change at
        /// 12:00:00, a call at 12:00:20 returns false; at 12:00:30 the sum is no longer later than
        /// now, so it changes.
        /// </summary>
        public bool Update()
        {
            if (this.lastUpdate.AddSeconds(this.settings.ChangeBannerAfterSeconds) > DateTime.Now)
            {
                return false;
            }

            this.lastUpdate = DateTime.Now;
            this.behaviour.SetContent(this.getNextPrefab());

            return true;
        }

        private IEnumerator showCorutine()
        {
            // An already visible banner gets no second fade and no second OnOpened.
            if (this.behaviour.gameObject.activeSelf)
            {
                yield break;
            }

            this.behaviour.gameObject.SetActive(true);

            DebugController.Instance.Log("start show dravonex banner");
            // The coroutine waits here for the fade to finish, so OnOpened fires only once the
            // banner is fully faded in.
            yield return
                this.behaviour.ExecuteOperations(
                    new[]
                        {
                            TweenPerformer.Instance.Fade(this.behaviour.gameObject, 1, .3f)
                        });

            if (this.OnOpened != null)
            {
                this.OnOpened();
            }
        }

        private IEnumerator closeCorutine()
        {
            if (!this.behaviour.gameObject.activeSelf)
            {
                yield break;
            }

            yield return
                SyncCode.Instance.ExecuteOperations(
                    new[]
                        {
                            TweenPerformer.Instance.Fade(this.behaviour.gameObject, 0, .3f)
                        });

            // Runs after the fade out and before deactivating, so a later Show may present new
            // content if the interval has passed; the return value is not needed.
            this.Update();
            this.behaviour.gameObject.SetActive(false);

            if (this.OnClosed != null)
            {
                this.OnClosed();
            }
        }

        private GameObject getNextPrefab()
        {
            this.current++;
            // Wraps around: with 3 prefabs the indices go 0, 1, 2, 0.
            if (this.current >= this.prefabs.Count)
            {
                this.current = 0;
            }

            return this.prefabs[this.current];
        }

        /// <summary>
        /// The banner stays shown after a click; only the URL of the current content is opened and
        /// OnClicked raised.
        /// </summary>
        private void behaviour_OnClickOpen()
        {
            DebugController.Instance.Log("open url: " + this.behaviour.Current.Url);
            IOSSharedApplication.instance.OpenUrl(this.behaviour.Current.Url);
            if (this.OnClicked != null)
            {
                this.OnClicked();
            }
        }
    }

    public class DravonexInterstitial
    {
        private readonly DravonexAds behaviour;

        private readonly IList<GameObject> prefabs;

        /// <summary>
        /// Same role as the banner's index: -1 so the first prefab is index 0.
        /// </summary>
        private int currentPrefab = -1;

        public DravonexInterstitial(IDravonexAdsSettings settings)
        {
            this.behaviour = DravonexAds.Create(settings.InterstitialsPrefabPath);
            this.behaviour.OnClickOpen += this.behaviour_OnClickOpen;
            this.behaviour.OnClickClose += this.behaviour_OnClickClose;

            this.prefabs = Resources.LoadAll<GameObject>(settings.InterstitialsFolder);
            this.prefabs.Shuffle();
        }

        public event Action OnOpened;

        public event Action OnClosed;

        public event Action OnClicked;

        public void Show()
        {
            SyncCode.Instance.StartCoroutine(this.showCorutine());
        }

        public void Close()
        {
            SyncCode.Instance.StartCoroutine(this.closeCorutine());
        }

        /// <summary>
        /// Unlike the banner's Update, no time limit applies; each call advances to the next
        /// prefab.
        /// </summary>
        public void Reload()
        {
            this.behaviour.SetContent(this.getNextPrefab());
        }

        private IEnumerator showCorutine()
        {
            if (this.behaviour.gameObject.activeSelf)
            {
                yield break;
            }

            // Colliders are locked for the whole fade in and unlocked before OnOpened is raised.
            OverlieSingleton.Instance.LockAllColliders();
            this.behaviour.gameObject.SetActive(true);

            yield return
                SyncCode.Instance.ExecuteOperations(
                    new[]
                        {
                            TweenPerformer.Instance.Fade(this.behaviour.gameObject, 1, .3f)
                        });
            OverlieSingleton.Instance.UnlockAllColliders();

            if (this.OnOpened != null)
            {
                this.OnOpened();
            }
        }

        private IEnumerator closeCorutine()
        {
            if (!this.behaviour.gameObject.activeSelf)
            {
                yield break;
            }

            // Colliders stay locked until the root has faded out and been deactivated.
            OverlieSingleton.Instance.LockAllColliders();
            yield return
                SyncCode.Instance.ExecuteOperations(
                    new[]
                        {
                            TweenPerformer.Instance.Fade(this.behaviour.gameObject, 0, .3f)
                        });
            this.behaviour.gameObject.SetActive(false);
            OverlieSingleton.Instance.UnlockAllColliders();

            if (this.OnClosed != null)
            {
                this.OnClosed();
            }
        }

        private GameObject getNextPrefab()
        {
            // With no prefabs SetContent receives null and the index is left unchanged.
            if (this.prefabs == null || this.prefabs.Count == 0)
            {
                return null;
            }

            this.currentPrefab++;
            if (this.currentPrefab >= this.prefabs.Count)
            {
                this.currentPrefab = 0;
            }

            return this.prefabs[this.currentPrefab];
        }

        private void behaviour_OnClickOpen()
        {
            DebugController.Instance.Log("open url: " + this.behaviour.Current.Url);
            IOSSharedApplication.instance.OpenUrl(this.behaviour.Current.Url);
            // Close only starts a coroutine, so OnClicked is raised before the fade out ends and
            // before OnClosed.
            this.Close();

            if (this.OnClicked != null)
            {
                this.OnClicked();
            }
        }

        /// <summary>
        /// The close button goes through the same fading Close as any other caller.
        /// </summary>
        private void behaviour_OnClickClose()
        {
            this.Close();
        }
    }
}
