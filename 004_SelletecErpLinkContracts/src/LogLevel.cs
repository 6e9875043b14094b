namespace Selletec.ErpLink.Contracts
{
    /// <summary>
    /// The tool's log level; the service answers it by name.
    /// </summary>
    public enum LogLevel
    {
        info,
        debug,
        radar
    }
}
