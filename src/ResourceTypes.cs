/// <summary>
/// Kinds of resource a ResourceStruct counts.
/// </summary>
public enum ResourceTypes
{
}
