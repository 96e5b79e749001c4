/*
 * Event object handed to a DataEventHandlerFunction.
 */
namespace LormeVel.FLE
{
	public class CEvent
	{
	}
}
