/*
 * A list of listeners that takes them as plain objects, whatever listener type it holds.
 */
public interface IListenersContainer
{
	void AddListener(object listener);
	void RemoveListener(object listener);
}
