/*
 * Declares a Unity component type with no members of its own.
 */
namespace Assets.Extensions.Dravonex.DravonexAds.AdsProviders
{
    using UnityEngine;

    public class DravonexInterstitialController : MonoBehaviour
    {
    }
}
