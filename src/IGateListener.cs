/*
 * Told by GateController when a creep passes the gate and when one hits a block.
 */
public interface IGateListener
{
	void OnPassed(Creep creep);

	void OnHit(Creep creep);
}
