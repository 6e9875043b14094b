namespace Selletec.ErpLink
{
    /// <summary>
    /// Provides information about HTTP proxy settings
    /// </summary>
    public class ProxySettings
    {
        /// <summary>
        /// Gets address of proxy server
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Gets HTTP port of proxy server
        /// </summary>
        public int Port { get; set; }
    }
}
