/*
 * An operation that reports whether it has finished; SyncCodeExtensions waits on lists of them.
 */
namespace Dravonex
{
	public interface ISyncOperation
	{
		bool IsComplete();
	}
}
