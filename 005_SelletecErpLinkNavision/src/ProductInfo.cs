/*
 * Links a sales line's key, which must not be null, to the purchase order and line numbers set
 * afterwards.
 */
using System;

namespace Selletec.ErpLink.Navision
{
	public class ProductInfo
	{
		public PrimaryKeyInfo SalesLineKey { get; private set; }

		public string PurchaseOrderNo { get; set; }
		public string PurchaseLineNo { get; set; }

		public ProductInfo(PrimaryKeyInfo salesLineKey)
		{
			if(salesLineKey == null)
			{
				throw new ArgumentNullException("salesLineKey");
			}
			SalesLineKey = salesLineKey;
		}
	}
}
