/*
 * Prefab-backed singleton that owns every popup instance, keyed by declared type, and the ordered
 * list of popups currently shown. LoadPopups closes everything, destroys popups no longer declared
 * and creates newly declared ones from Resources. Show and close run as coroutines on SyncCode:
 * they call the popup's PopupImplementation hooks around its animations and then raise lifecycle
 * events. Panel depths follow the order of the active list, and position tweens go to a PopupMover
 * added to the root.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Dravonex;
using Debug = UnityEngine.Debug;


/// <summary>
/// Класс определяющий поведение и состояние всех попапов.
/// 
/// Отвечает за работу с объектами Popup - загрузка, показ и скрытие, порядок отображения.
/// </summary>
public class PopupManager : PrefabSingleton<PopupManager, PopupManager.PopupManagerPrefabPath>
{

  public class PopupManagerPrefabPath : IPrefabPath
  {
    public string GetPrefabPath()
    {
      return "Prefabs/Common/PopupManagerRoot";
    }
  }

    /// <summary>
    /// Every loaded popup, keyed by its PopupType string.
    /// </summary>
    private Dictionary<string, AbstractPopup> Popups = new Dictionary<string, AbstractPopup>();
    /// <summary>
    /// Shown types in the order they were shown; this order sets panel depth, and IsPopupActive
    /// checks membership here.
    /// </summary>
    private List<string> ActivePopups = new List<string>();
    private PopupMover PopupMover;
    private GameObject PopupContainer;

    protected override void Init(GameObject root)
    {
      // Created popups are parented to the object tagged PopupContainer.
      PopupContainer = GameObject.FindGameObjectWithTag("PopupContainer");
      PopupMover = root.AddComponent<PopupMover>();
    }

  public Coroutine LoadPopups(params PopupDeclaration[] popups)
  {
    return Singleton<SyncCode>.Instance.StartCoroutine(loadPopupsCoroutine(popups));
  }

    public void UpdatePopup(string popupType, object context)
    {
      // Unknown types are ignored here, whereas GetPopupPanel and MovePopups index the dictionary
      // directly and throw KeyNotFoundException for them.
      if (this.Popups.ContainsKey(popupType))
        this.Popups[popupType].GetComponent<PopupImplementation>().UpdateData(context);
    }
    
    public Coroutine ShowPopup(string popupType, object context)
    {
        return Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(showPopupCoroutine(popupType, context));
    }

    public Coroutine ClosePopup(string popupType)
    {
        return Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(closePopupCoroutine(popupType, null));
    }

    public Coroutine ClosePopup(string popupType, Callback callback)
    {
        return Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(closePopupCoroutine(popupType, callback));
    }

    public Coroutine CloseAllPopups()
    {
        return Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(closeAllPopupsCoroutine(null));
    }
    
    public bool IsPopupActive(string popupName)
    {
        return this.ActivePopups.Contains(popupName);
    }
    
    public UIPanel GetPopupPanel(string popupType){
        return Popups[popupType].PopupPanel;
    }
    
    public void MovePopups(Vector2 deltaPosition, Vector2 speed, params string[] popupsNames)
    {
        List<UIPanel> panels = new List<UIPanel>();
        foreach (string popupName in popupsNames)
        {
            panels.Add(Popups[popupName].PopupPanel);
        }
        this.PopupMover.AddMoveAction(new PopupMoveAction(panels, deltaPosition, speed));
    }
    
    public void MovePopups(Vector2 deltaPosition, Vector2 speed, Callback callback, params string[] popupsNames)
    {
        List<UIPanel> panels = new List<UIPanel>();
        foreach (string popupName in popupsNames)
        {
            panels.Add(Popups[popupName].PopupPanel);
        }
        this.PopupMover.AddMoveAction(new PopupMoveAction(panels, deltaPosition, speed, callback));
    }
    
    private IEnumerator showPopupCoroutine(string popupType, object context)
    {
        Singleton<DebugController>.Instance.LogError("PopupManager.showPopupCoroutine(popupType = " + popupType + ")", LogTag.PopupMechanism);
        if (popupType != null && this.Popups.ContainsKey(popupType))
        {
            // Showing an already active popup does nothing. Because the type is added before any
            // yield, a second ShowPopup during the animation also returns early.
            if (!this.ActivePopups.Contains(popupType))
            {
                HintManager.Instance.HideHint();
                this.ActivePopups.Add(popupType);
                // Depth is refreshed after the add, so the newest popup gets the highest panel
                // depths.
                this.refreshActivePopupsDepth();
                this.Popups[popupType].Show();
                if (context != null)
                    this.Popups[popupType].GetComponent<PopupImplementation>().UpdateData(context);
                this.Popups[popupType].gameObject.GetComponent<AbstractPopup>().RefreshAnchors();
                
                // The popup is shown just for the data update and anchor refresh. It is then
                // hidden until OnBeforeShow completes and ShowWithAnimation reveals it.
                this.Popups[popupType].Hide();
                yield return Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(this.Popups[popupType].GetComponent<PopupImplementation>().OnBeforeShow());
                yield return this.Popups[popupType].ShowWithAnimation();
                
                GlobalEventManager.Instance.Raise(new PopupLifeCycleEvent(popupType, PopupLifeCycleEventType.AFTER_SHOW));
            }
        }
    }

    private IEnumerator closePopupCoroutine(string popupType, Callback callback)
    {
        Singleton<DebugController>.Instance.LogError("PopupManager.closePopupCoroutine(popupType = " + popupType + ")", LogTag.PopupMechanism);
        if (popupType != null && this.Popups.ContainsKey(popupType) && this.ActivePopups.Contains(popupType))
        {
            // Removing the type before the first yield turns repeated close requests during the
            // animation into no-ops. The hooks then run in order: OnBeforeClose, the hide
            // animation, then OnAfterClose.
            this.ActivePopups.Remove(popupType);
            HintManager.Instance.HideHint();
            
            PopupImplementation popupImplementation = this.Popups[popupType].GetComponent<PopupImplementation>();
            yield return Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(popupImplementation.OnBeforeClose());
            yield return this.Popups[popupType].HideWithAnimation();
            yield return Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(popupImplementation.OnAfterClose());
            GlobalEventManager.Instance.Raise(new PopupLifeCycleEvent(popupType, PopupLifeCycleEventType.AFTER_CLOSE));
        }
        // The callback runs even when nothing was closed.
        if (callback != null)
        {
            callback.Invoke();
        }
        yield return null;
    }

    private IEnumerator closeAllPopupsCoroutine(Callback callback)
    {
        // The list is copied because each ClosePopup removes its type from ActivePopups; popups
        // close one after another, each one awaited.
        List<string> activePopups = new List<string>(this.ActivePopups);
        foreach (string popupType in activePopups)
        {
            yield return this.ClosePopup(popupType);
        }
        if (callback != null)
        {
            callback.Invoke();
        }
        yield return null;
    }

    private IEnumerator loadPopupsCoroutine(params PopupDeclaration[] popups)
    {
        // All active popups are closed and awaited before any popup is destroyed or created.
        yield return this.CloseAllPopups();
        this.unloadPopups(popups);
        this.loadPopups(popups);
        yield return null;
    }
    
    private void unloadPopups(PopupDeclaration[] popups)
    {
        // Example: with A and B loaded and B and C declared, A is destroyed, B is kept but hidden,
        // and C is left for loadPopups to create.
        HashSet<string> active = new HashSet<string>();
        foreach (PopupDeclaration popup in popups)
        {
            if (this.Popups.ContainsKey(popup.PopupType))
            {
                active.Add(popup.PopupType);
            }
        }
        // Keys are copied first because removing from a Dictionary while enumerating its Keys
        // throws.
        ArrayList keys = new ArrayList(this.Popups.Keys);
        foreach (string key in keys)
        {
            this.Popups[key].Hide();
            if (!active.Contains(key))
            {
                UnityEngine.Object.DestroyObject(Popups[key].gameObject);
                this.Popups.Remove(key);
            }
        }
    }
    
    private void loadPopups(PopupDeclaration[] popups)
    {
        foreach (PopupDeclaration popup in popups)
        {
            // A popup that is already loaded keeps its instance and is not re-initialized with the
            // new declaration; a type repeated in the same call is created once.
            if (!this.Popups.ContainsKey(popup.PopupType))
            {
                var popupInstance = this.createPopup(popup);
                if (popupInstance != null)
                {
                  Popups.Add(popup.PopupType, popupInstance);    
                }
                else
                {
                  // A type with no prefab in Resources is skipped and stays unloaded.
                  continue;
                }
                
            }
            // Each loaded, declared popup starts with its panel inactive until it is shown.
            this.Popups[popup.PopupType].PopupPanel.gameObject.SetActive(false);
        }
    }
    
    private AbstractPopup createPopup(PopupDeclaration popupDeclaration)
    {
        // A path with no resource gives null, and createPopup then returns null.
        GameObject popupResource = (GameObject)Resources.Load(popupDeclaration.PopupType);
        if (popupResource != null)
        {
            AbstractPopup popup = PrefabHelper.Instantiate<AbstractPopup>(popupResource, this.PopupContainer);
            popup.Init(popupDeclaration);
            return popup;
        }
        return null;
    }

    private void refreshActivePopupsDepth()
    {
        int i = 0;
        int d = -1;
        for (; i < this.ActivePopups.Count; i++)
        {
            // Depths rise across the active list. For two popups where the first has two extra
            // child panels: the first's main panel gets 0, its children 1 and 2, and the second's
            // main panel 3.
            this.Popups[this.ActivePopups[i]].PopupPanel.depth = ++d;
            // Passing true includes inactive child panels; the popup's own main panel is skipped
            // so it is not numbered twice.
            UIPanel[] panels = this.Popups[this.ActivePopups[i]].GetComponentsInChildren<UIPanel>(true);
            foreach (UIPanel panel in panels)
            {
                if (this.Popups[this.ActivePopups[i]].PopupPanel != panel)
                    panel.depth = ++d;
            }
        }
    }
}
