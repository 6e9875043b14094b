/*
 * Byte-backed enumeration of export reference kinds, numbered from one rather than zero.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Selletec.ErpLink.Components {
    public enum ExportReferenceType : byte {
        Product = 1,
        Customer = 2,
        ShippingContact = 3,
    }
}
