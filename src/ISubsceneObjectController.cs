/*
 * A component on a subscene's controller object that receives the named events SubsceneManager
 * fires at that subscene, with their context.
 */
public interface ISubsceneObjectController
{
	void UpdateData(string eventType, object context);
}
