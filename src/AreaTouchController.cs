/*
 * Base for touch areas; subclasses name the area their events report.
 */
using UnityEngine;

public abstract class AreaTouchController : MonoBehaviour
{
    public abstract string GetTouchArea();
}
