/*
 * Lock handle that reports whether acquisition succeeded; disposable, so it can be scoped with
 * using.
 */
namespace Selletec.ErpLink {
    public interface IDistributedLock : System.IDisposable {
        bool IsAcquired { get; }
    }
}
