/*
 * Declares a handler delegate that takes one CEvent and returns nothing.
 */
namespace LormeVel.FLE
{
	public delegate void DataEventHandlerFunction(CEvent e);
}
