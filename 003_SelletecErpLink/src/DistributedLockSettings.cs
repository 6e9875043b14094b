namespace Selletec.ErpLink
{
    /// <summary>
    /// How a distributed lock is acquired (IDistributedLockFactory).
    /// </summary>
    public class DistributedLockSettings
    {
    }
}
