/*
 * Abstract Unity component whose subclasses refresh their display from an untyped context object.
 */
using UnityEngine;

namespace Boomlagoon.Asset.UI
{
    public abstract class DravonexSlot : MonoBehaviour
    {
        public abstract void UpdateData(object context);
    }
}
