/*
 * Lets a component expose account settings of a caller-chosen type through a read-write property.
 */
namespace Selletec.ErpLink {
    public interface IAccountSettings<TAccountSettings> {
        TAccountSettings Account { get; set; }
    }
}
