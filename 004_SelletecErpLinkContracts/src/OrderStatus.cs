/*
 * Two separate enums both have an Approved member, told apart only by type.
 */
namespace Selletec.ErpLink.Contracts
{
    public enum OrderStatus
    {
        New,
        Approved,
        Delivered,
        InProduction,
        Produced,
        Shipped
    }

    public enum CreditStatus
    {
        Approved,
        Pending,
        Rejected
    }
}
