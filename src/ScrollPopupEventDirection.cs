/// <summary>
/// Scroll direction carried by a ScrollPopupEvent.
/// </summary>
public enum ScrollPopupEventDirection
{
}
