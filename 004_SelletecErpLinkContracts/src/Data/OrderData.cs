namespace Selletec.ErpLink.Contracts.Data
{
    /// <summary>
    /// Order lines with their vendor of least cost, as the service answers them.
    /// </summary>
    public class OrderData
    {
    }
}
