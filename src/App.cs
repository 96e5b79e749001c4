/*
 * Keeps process-wide screen layout figures in static fields and converts sizes between a fixed
 * base layout and the current screen. SetBaseLayout stores a new base size and then recomputes
 * LayoutRatio, BaseLayoutRatio, LayoutW and LayoutH through updateLayout. Pressing J at runtime
 * also recomputes them. ConvertToLayoutW/H and GetScaledScreenWidth read those ratio fields, so
 * they depend on updateLayout having run first. Update also quits on Escape, and the iOS
 * memory-warning handler logs the message and frees memory.
 */
using System;
using UnityEngine;

public class App : Singleton<App>
{
    public static float BaseLayoutRatio;
    public static float LayoutRatio;
    public static float LayoutW;
    public static float LayoutH;
    private static float baseLayoutW = 960;
    private static float baseLayoutH = 640;
    public static float BaseLayoutH
    {
        get { return baseLayoutH; }
        private set { baseLayoutH = value; }
    }
    public static float BaseLayoutW
    {
        get { return baseLayoutW; }
        private set { baseLayoutW = value; }
    }
    private UIRoot uiRoot;

    protected App()
    {
    }

    protected override void Init(GameObject root)
    {
    }

    private void Awake()
    {   
        // Keeps the player running and updating while the application is not in focus.
        Application.runInBackground = true;
    }

    public void SetBaseLayout(Vector2 layout)
    {
        BaseLayoutW = layout.x;
        BaseLayoutH = layout.y;
        updateLayout();
    }

    /// <summary>
    /// Способ вызова метода iOSMemoryWarningReceiver из iOS
    /// </summary>
    /// <param name="msg"></param>
    public void iOSMemoryWarningReceiver(string msg)
    {
        Singleton<DebugController>.Instance.LogError(msg);
        // Collecting before the unload drops managed references to assets no longer in use, so
        // UnloadUnusedAssets can release them; the second collect reclaims what that frees.
        GC.Collect();
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        if (Input.GetKeyDown(KeyCode.J))
        {
            updateLayout();
        }
    }

    private void updateLayout()
    { 
        LayoutRatio = (float)Screen.width / Screen.height;
        BaseLayoutRatio = baseLayoutW/baseLayoutH;
        // Example with the 960x640 base on a 2048x1536 screen: BaseLayoutRatio is 1.5 and
        // LayoutRatio is 1.333, so LayoutW = 960 / 1.5 * 1.333 ≈ 853.3 and LayoutH = 640 / 1.5 *
        // 1.333 ≈ 568.9.
        LayoutW = baseLayoutW / BaseLayoutRatio * LayoutRatio;
        LayoutH = baseLayoutH / BaseLayoutRatio * LayoutRatio;
    }

    public static float ConvertToLayoutW(float wValue)
    {
        return wValue / BaseLayoutRatio * LayoutRatio;
    }

    public static float ConvertToLayoutH(float hValue)
    {
        return hValue / BaseLayoutRatio * LayoutRatio;
    }

    public static float ConvertX(float x)
    {
        // Uses base height over the effective screen height, which is halved when IsRetina holds.
        // For example, base 640 on a 1536-high screen divides by 768, so x is scaled by about
        // 0.833.
        return x * (baseLayoutH / GetScreenHeight());
    }
    public static float ConvertY(float x)
    {
        return x * (baseLayoutW / GetScreenWidth());
    }
    public static float ConvertScale(float x)
    {
        return x * (GetScreenHeight() / baseLayoutH);
    }

    public static float GetScaledScreenWidth()
    {
        // Shrinks only when the screen is narrower than the base ratio: 1.333 against 1.5 gives a
        // scale of 0.889, while wider screens keep a scale of 1.
        float scale = LayoutRatio < BaseLayoutRatio ? LayoutRatio / BaseLayoutRatio : 1;
        return Screen.width * scale;
    }

    public static bool IsRetina()
    {
        return (Screen.height > 720);
    }

    public static bool IsTablet()
    {
        return ((Screen.width / (float)Screen.height) < 1.5f);
    }

    public static bool IsHD()
    {
        return IsRetina();
    }

    public static int GetScreenWidth()
    {
        return IsRetina() ? (Screen.width / 2) : Screen.width;
    }

    public static int GetScreenHeight()
    {
        return IsRetina() ? (Screen.height / 2) : Screen.height;
    }

    public static int GetTestSize(int value)
    {
        // Base ratio divided by screen ratio: 1.5 / 1.333 = 1.125, so a value of 100 becomes 112
        // after truncation to int.
        float korrelationScale = baseLayoutW / baseLayoutH / ((float)Screen.width / Screen.height);
        value = (int)(value * korrelationScale);
        return value;
    }

    public static int GetActualSize(int value)
    {
        return value;
    }

    public static float GetPixelSizeAdjustment()
    {
        return (baseLayoutH / Screen.height);
    }
}
