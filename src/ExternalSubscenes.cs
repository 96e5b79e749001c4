/// <summary>
/// An empty class: it declares no fields, members or behavior.
/// </summary>
public class ExternalSubscenes
{
    
}
