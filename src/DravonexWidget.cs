/*
 * Base for UI widgets. It gives subclasses setters for sprite name, alpha, text, activity, colour,
 * fill, slider and progress values, most of them overloaded for both UISprite or UIWidget and
 * DravonexSprite targets. A missing target makes each setter do nothing. UpdateData is an empty
 * virtual hook that lets a subclass take a context object. Two further helpers truncate strings
 * and start or stop a cyclical scale animation.
 */
using UnityEngine;

/// <summary>
/// Base widget with null-safe helpers for the common UI operations.
/// </summary>
public abstract class DravonexWidget : MonoBehaviour
{
    public virtual void UpdateData(object context)
    {
    }

    protected void setSprite(UISprite target, string spriteName)
    {
        if (null != target)
            target.spriteName = spriteName;
    }

    protected void setSprite(DravonexSprite target, string spriteName)
    {
        if (null != target)
            target.SpriteName = spriteName;
    }

    protected void setAlpha(UISprite target, float value)
    {
        if (null != target)
            target.color = new Color(target.color.r, target.color.g, target.color.b, value);
    }

    protected void setAlpha(DravonexSprite target, float value)
    {
        if (null != target)
            target.Color = new Color(target.Color.r, target.Color.g, target.Color.b, value);
    }

    protected void setText(UILabel target, string text)
    {
        if (null != target)
            target.text = text;
    }

    protected void setActive(MonoBehaviour target, bool active)
    {
        // Checks both the component and its GameObject before toggling activity.
        if (null != target && null != target.gameObject)
            target.gameObject.SetActive(active);
    }

    protected void setActive(GameObject target, bool active)
    {
        if (null != target)
            target.SetActive(active);
    }

    protected void setColor(UIWidget target, Color color)
    {
        if (null != target)
            target.color = color;
    }

    protected void setColor(DravonexSprite target, Color color)
    {
        if (null != target)
            target.Color = color;
    }

    protected void setFillAmount(UISprite target, float value)
    {
        if (null != target)
            target.fillAmount = value;
    }

    protected void setFillAmount(DravonexSprite target, float value)
    {
        if (null != target)
            target.FillAmount = value;
    }

    protected void setUISliderValue(UISlider slider, float value)
    {
        if (null != slider)
            slider.value = value;
    }

    protected void setProgressBarValue(LinearProgressBar progressBar, float value)
    {
        if (null != progressBar)
            progressBar.SetValue(convertProgressBarValue(value));
    }

    protected string trimStringEnd(string typeName, int maxLength)
    {
        // Example: "Creepers" with maxLength 5 becomes "Creep...", so the result can be up to
        // three characters longer than maxLength.
        if (typeName.Length > maxLength)
            typeName = typeName.Substring(0, maxLength) + "...";

        return typeName;
    }

    protected void setSimpleScaleCyclicalAnimationWidgetAnimation(GameObject obj, bool state)
    {
        if (null == obj)
            return;

        SimpleScaleCyclicalAnimationWidget animationWidget = obj.GetComponent<SimpleScaleCyclicalAnimationWidget>();
        if (null == animationWidget)
            return;

        // Starts only when the previous run has completed and stops only while running, so
        // repeating the same state does not restart the animation.
        if (state)
        {
            if (animationWidget.IsComplete())
                animationWidget.StartAnimation();
        }
        else if (!animationWidget.IsComplete())
        {
            animationWidget.StopAnimation();
        }
    }

    /// <summary>
    /// Clamps the progress bar value to the range [0, 1]
    /// </summary>
    private float convertProgressBarValue(float value)
    {
        // Example: -0.2 becomes 0, 1.3 becomes 1, and 0.4 passes through unchanged.
        if (value < 0f)
            return 0f;

        if (value > 1f)
            return 1f;

        return value;
    }
}
