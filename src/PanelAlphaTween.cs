using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Анимация альфы панелей в заданных трансформах
/// Если задано несколько трансформ (для которых можно получить UIPanel),
/// анимация обратной совместимости не гарантируется: 
/// обратная анимация проигрывается с объектами альфа которых была изменена посторонним скриптом, 
/// конечное состояние альфы будет равно alpha - wrongState, 
/// где alpha - конечное состояние альфы при обратной анимации на подмножестве объектов,
/// wrongState - предыдущее состояние альфы измененное посторонним скриптом
/// для одиночных трансформ обратная анимация проигрывается полносью корректно
/// для всех трансформ вперед анимация проигрывается полносью корректно
/// </summary>
public class PanelAlphaTween : TweenObject
{
    private List<UIPanel> panels;
    private List<float> panelStartAlphas;
    private List<float> panelsPreviosTween;

    private float endAlpha;

    public PanelAlphaTween(Transform transform, float endAlpha, float duration, EaseFunction ease, Callback callback)
        : base(transform, 0, duration, ease, callback)
    {
        this.endAlpha = endAlpha;
        init();
        Play();
    }

    public PanelAlphaTween(List<Transform> transforms, float endAlpha, float duration, EaseFunction ease, Callback callback)
        : base(transforms, 0, duration, ease, callback)
    {
        this.endAlpha = endAlpha;
        init();
        Play();
    }

    public float Alpha
    {
        get { return endAlpha; }
    }

    protected override void init()
    {
        panels = new List<UIPanel>();
        panelStartAlphas = new List<float>();
        panelsPreviosTween = new List<float>();

        UIPanel StartUIPanel = null;

        for (int i = 0; i < transforms.Count; i++)
        {
            StartUIPanel = transforms[i].GetComponent<UIPanel>();
            if (StartUIPanel != null)
            {
                panels.Add(StartUIPanel);
                panelStartAlphas.Add(StartUIPanel.alpha);
                panelsPreviosTween.Add(0);
                StartUIPanel = null;
            }
            else
            {
                DebugController.Instance.LogError("PanelAlphaTween Can't animate alpha of object name = " + transforms[i].name);
            }
        }
    }
    
    protected override IEnumerator Tween()
    {
        while (state != TweenObjectState.Stopped)
        {
            if (state != TweenObjectState.Paused)
            {
                CurTime = (CurTime + DravonexTime.DeltaTime) < Duration ? (CurTime + DravonexTime.DeltaTime) : Duration;
                float currentTween = 0f;

                for (int i = 0; i < panels.Count; i++)
                {
                    if (panels[i] != null)
                    {
                        currentTween = Ease(CurTime, 0, panelStartAlphas[i] - endAlpha, Duration);
                        panels[i].alpha = panels[i].alpha - (currentTween - panelsPreviosTween[i]);
                        panelsPreviosTween[i] = currentTween;
                    }
                }
                
                if (CurTime == Duration) Stop();
            }

            yield return null;
        }
    }
}
