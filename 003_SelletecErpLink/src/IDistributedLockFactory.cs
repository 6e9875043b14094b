/*
 * Creates a lock for a named resource with given settings; callers check IsAcquired on the result.
 */
namespace Selletec.ErpLink {
    public interface IDistributedLockFactory {
        IDistributedLock AcquireLock(string resource, DistributedLockSettings settings);
    }
}
