namespace Selletec.ErpLink.Contracts
{
    /// <summary>
    /// Selects customers of the account.
    /// </summary>
    public class CustomersQuery
    {
    }

    /// <summary>
    /// A customer of the account, as the service lists it.
    /// </summary>
    public class CustomerResource
    {
    }
}
