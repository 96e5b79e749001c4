/// <summary>
/// Holds string constants with atlas names, such as CommonUI, for reuse.
/// </summary>
public class Atlases
{
    //atlas names.
    
    public const string COMMON_UI = "CommonUI";//common UI
    public const string COMMON_PICTURES = "CommonPictures";
    public const string BIG_SLOTS = "BigSlots";
    public const string OVERLIE = "Overlie";
    public const string ABILITIES = "Abilities";
}
