/*
 * A cross-scene overlay holding a perspective and an orthographic camera, each with nine anchor
 * objects, plus the loading widget, a collider blocker and a request-waiting indicator.
 * Orthographic proxy colliders are created for each source object and tracked by instance ID. The
 * perspective side has one shared proxy that is re-pointed at each new source and aligned to that
 * source's camera. Request waiting is counted through a static counter, so the indicator stays up
 * until the last waiter finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Singleton which cross-scenes operations and elements - used for arrangement of icons at caps
/// </summary>
public class OverlieSingleton : PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath> 
{
    #region Prefab path settings

    public class OverlieSingletonPrefabPath : IPrefabPath 
    {
        #region IPrefabPath impelemntation

        public string GetPrefabPath() 
        { 
            return "Prefabs/Common/OverlieRoot";
        }

        #endregion
    }

    #endregion

    #region Fields

    public Camera PerspectiveCamera;

    /// <summary>
    /// Nine anchors per camera, read through the getters below; orthographic proxy colliders are
    /// created under OrthoGraphicCC.
    /// </summary>
    public GameObject PerspectiveLT;
    public GameObject PerspectiveLC;
    public GameObject PerspectiveLB;

    public GameObject PerspectiveCT;
    public GameObject PerspectiveCC;
    public GameObject PerspectiveCB;

    public GameObject PerspectiveRT;
    public GameObject PerspectiveRC;
    public GameObject PerspectiveRB;

    /// <summary>
    /// The single perspective proxy; each SetPerspectiveProxyCollider call re-points it instead of
    /// creating a new one.
    /// </summary>
    public OverlieProxyCollider PerspectiveProxyCollider;

    public HandCursor PerspectiveHandCursor;

    public Camera OrthoGraphicCamera;

    public GameObject OrthoGraphicLT;
    public GameObject OrthoGraphicLC;
    public GameObject OrthoGraphicLB;

    public GameObject OrthoGraphicCT;
    public GameObject OrthoGraphicCC;
    public GameObject OrthoGraphicCB;

    public GameObject OrthoGraphicRT;
    public GameObject OrthoGraphicRC;
    public GameObject OrthoGraphicRB;


    public HandCursor OrthoGraphicHandCursor;

    public LoadingWidget LoadingWidget;


    /// <summary>
    /// Its active state is the lock flag that LockAllColliders and UnlockAllColliders toggle.
    /// </summary>
    public GameObject ColliderLocker;

	public GameObject RequestWaiter;

    /// <summary>
    /// Keyed by the source GameObject's instance ID, so each source has at most one orthographic
    /// proxy.
    /// </summary>
    private Dictionary<int, OverlieProxyCollider> orthoGraphicProxyColliders = new Dictionary<int, OverlieProxyCollider>();

    #endregion

    #region Public methods

    public void LockAllColliders()
    {
        ColliderLocker.SetActive(true);
    }

    public void UnlockAllColliders()
    {
        ColliderLocker.SetActive(false);
    }

	/// <summary>
	/// Each call shows the indicator and counts one more waiter; dispose the result, for example
	/// with using, to release it.
	/// </summary>
	public IDisposable WaitingRequest()
	{
		return new requestWaiter();
	}

    public bool IsAllCollidersLocked()
    {
        // activeInHierarchy also reports false when a parent of the locker is inactive, even if
        // the locker itself is active.
        return ColliderLocker.activeInHierarchy;
    }

    public void AddOrthoGraphicProxyCollider(GameObject source, params ProxyColliderActions[] actions)
    {
        BoxCollider sourceCollider = source.GetComponent<BoxCollider>();
        Camera relevantCamera      = source.GetRelevantCameraByHierarchy();

        // The source needs a BoxCollider and an orthographic camera found from its hierarchy;
        // otherwise the call logs an error and adds nothing.
        if (null == sourceCollider
            || !relevantCamera.isOrthoGraphic)
        {
            Singleton<DebugController>.Instance.LogError("Fatal error! OverlieSingleton.AddOrthoGraphicProxyCollider() : incorrect params");
            return;
        }

        // A second call for the same source is rejected rather than replacing the existing proxy.
        if (orthoGraphicProxyColliders.ContainsKey(source.GetInstanceID()))
        {
            Singleton<DebugController>.Instance.LogError("Fatal error! OverlieSingleton.AddOrthoGraphicProxyCollider() : proxy collider already exist");
            return;
        }

        var orthoGraphicProxyCollider = PrefabHelper.LoadPrefab<OverlieProxyCollider>(
            "Prefabs/Common/OverlieProxyCollider", Instance.GetOrthoGraphicCC());

        orthoGraphicProxyCollider.SetSource(sourceCollider, actions);

        orthoGraphicProxyCollider.gameObject.SetActive(true);

        orthoGraphicProxyColliders.Add(source.GetInstanceID(), orthoGraphicProxyCollider);
    }

    /// <summary>
    /// Returns true only when a proxy existed for the source. Unity's Destroy takes effect at the
    /// end of the frame, while the dictionary entry is removed at once.
    /// </summary>
    public bool RemoveOrthoGraphicProxyCollider(GameObject source)
    {
        if (orthoGraphicProxyColliders.ContainsKey(source.GetInstanceID()))
        {
            Object.Destroy(orthoGraphicProxyColliders[source.GetInstanceID()].gameObject);
        }

        return orthoGraphicProxyColliders.ContainsKey(source.GetInstanceID())
                   ? orthoGraphicProxyColliders.Remove(source.GetInstanceID())
                   : false;
    }

    public void SetPerspectiveProxyCollider(GameObject source, params ProxyColliderActions[] actions)
    {
        // Passing null hides the shared perspective proxy.
        if (null == source)
        {
            PerspectiveProxyCollider.gameObject.SetActive(false);
            return;
        }

        BoxCollider sourceCollider = source.GetComponent<BoxCollider>();
        Camera relevantCamera      = source.GetRelevantCameraByHierarchy();

        // The reverse of the orthographic check: an orthographic camera is rejected here, and a
        // rejected call also hides the proxy.
        if (null == sourceCollider
            || relevantCamera.isOrthoGraphic)
        {
            Singleton<DebugController>.Instance.LogError("Fatal error! OverlieSingleton.SetPerspectiveProxyCollider() : incorrect params");
            PerspectiveProxyCollider.gameObject.SetActive(false);
            return;
        }

        // Aligns PerspectiveCamera with the source camera before the proxy takes the new source.
        SetEquivalentPerspectiveCameraSettings(relevantCamera);
        PerspectiveProxyCollider.SetSource(sourceCollider, actions);

        PerspectiveProxyCollider.gameObject.SetActive(true);
    }

    public LoadingWidget GetLoadingWidget()
    {
        return LoadingWidget;
    }

    #endregion

    #region Getters

    public HandCursor GetOrthoGraphicHandCursor()
    {
        return OrthoGraphicHandCursor;
    }

    public HandCursor GetPerspectiveHandCursor()
    {
        return PerspectiveHandCursor;
    }

    public GameObject GetOrthoGraphicLT()
    {
        return OrthoGraphicLT;
    }
    public GameObject GetOrthoGraphicLC()
    {
        return OrthoGraphicLC;
    }
    public GameObject GetOrthoGraphicLB()
    {
        return OrthoGraphicLB;
    }

    public GameObject GetOrthoGraphicCT()
    {
        return OrthoGraphicCT;
    }
    public GameObject GetOrthoGraphicCC()
    {
        return OrthoGraphicCC;
    }
    public GameObject GetOrthoGraphicCB()
    {
        return OrthoGraphicCB;
    }

    public GameObject GetOrthoGraphicRT()
    {
        return OrthoGraphicRT;
    }
    public GameObject GetOrthoGraphicRC()
    {
        return OrthoGraphicRC;
    }
    public GameObject GetOrthoGraphicRB()
    {
        return OrthoGraphicRB;
    }

    public GameObject GetPerspectiveLT()
    {
        return PerspectiveLT;
    }
    public GameObject GetPerspectiveLC()
    {
        return PerspectiveLC;
    }
    public GameObject GetPerspectiveLB()
    {
        return PerspectiveLB;
    }

    public GameObject GetPerspectiveCT()
    {
        return PerspectiveCT;
    }
    public GameObject GetPerspectiveCC()
    {
        return PerspectiveCC;
    }
    public GameObject GetPerspectiveCB()
    {
        return PerspectiveCB;
    }

    public GameObject GetPerspectiveRT()
    {
        return PerspectiveRT;
    }
    public GameObject GetPerspectiveRC()
    {
        return PerspectiveRC;
    }
    public GameObject GetPerspectiveRB()
    {
        return PerspectiveRB;
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Both blocking overlays start hidden, whatever state the prefab holds.
    /// </summary>
    protected override void Init(GameObject root) 
    {
        ColliderLocker.SetActive(false);
		RequestWaiter.SetActive(false);
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Copies field of view, clip planes, position and rotation, so PerspectiveCamera matches the
    /// source camera in those settings; other camera settings are left unchanged.
    /// </summary>
    private void SetEquivalentPerspectiveCameraSettings(Camera source)
    {
        Singleton<DebugController>.Instance.LogError("OverlieSingleton.SetEquivalentPerspectiveCameraSettings() : sourceCamera = " + source.name);

        PerspectiveCamera.fieldOfView   = source.fieldOfView;
        PerspectiveCamera.nearClipPlane = source.nearClipPlane;
        PerspectiveCamera.farClipPlane  = source.farClipPlane;
        PerspectiveCamera.transform.position = source.transform.position;
        PerspectiveCamera.transform.rotation = source.transform.rotation;
    }

	#endregion

	#region requestWaiter

	/// <summary>
	/// One pending request; the static counter is shared by all waiters, so the indicator reflects
	/// every request still open.
	/// </summary>
	private class requestWaiter: IDisposable
	{
		private const double _MIN_WAITING_TIME = 0.5;
		private bool isDisposed = false;
		private DateTime startTime;
		private static int _requestWaiterCounter = 0;

		public requestWaiter()
		{
			_requestWaiterCounter++;
			startTime = DateTime.Now;
			Instance.RequestWaiter.SetActive(true);
		}
		
		/// <summary>
		/// A waiter that is never disposed is released through Dispose when the garbage collector
		/// finalizes it.
		/// </summary>
		~requestWaiter()
		{
			Dispose();
		}

		#region IDisposable implementations

		public void Dispose()
		{
			// The flag makes repeated Dispose calls release the counter only once.
			if (isDisposed != false)
				return;
			Instance.StartCoroutine(disposeCoroutine());
			isDisposed = true;
		}

		#endregion

		private IEnumerator disposeCoroutine()
		{
			DateTime now = DateTime.Now;
			// Enforces the minimum time: a waiter disposed 0.2 s after creation waits 0.3 s more
			// before releasing, while one disposed after 0.7 s releases at once.
			if (now - startTime < TimeSpan.FromSeconds(_MIN_WAITING_TIME))
			{
				var timeSpan = (startTime.AddSeconds(_MIN_WAITING_TIME) - now);
				yield return new WaitForSeconds((float)timeSpan.TotalSeconds);
			}
			_requestWaiterCounter--;
			// The indicator hides only when the last open waiter releases; with two open, the
			// first release leaves the count at 1 and the indicator stays shown.
			if (_requestWaiterCounter <= 0)
				Instance.RequestWaiter.SetActive(false);
		}
	}

	#endregion
}
