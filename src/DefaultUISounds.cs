/*
 * Names of standard interface sounds, used as keys for UIAudioPlayer.RegisterSound and PlaySound;
 * each value equals its field name.
 */
using UnityEngine;

public static class DefaultUISounds
{
    #region UI Sounds

    public static string DEFAULT_DRAG = "DEFAULT_DRAG";
    public static string DEFAULT_DROP = "DEFAULT_DROP";
    public static string DEFAULT_TAP = "DEFAULT_TAP";
    public static string SHOW_SUBSCENE = "SHOW_SUBSCENE";
    public static string SHOW_POPUP = "SHOW_POPUP";

    #endregion
}
