/// <summary>
/// Holds string constants naming two music layouts, MenuLayout and MainLayout.
/// </summary>
public class MusicLayouts
{
    public const string MenuLayout = "MenuLayout";
    public const string MainLayout = "MainLayout";
}
