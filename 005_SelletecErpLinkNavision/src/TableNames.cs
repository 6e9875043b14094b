namespace Selletec.ErpLink.Navision
{
	/// <summary>
	/// The XML names of the tables that the importer treats specially in an import document.
	/// </summary>
	public class TableNames
	{
		public string SalesHeader { get; set; } = "Sales_Header";

		public string SalesLine { get; set; } = "Sales_Line";

		public string PurchaseLine { get; set; } = "Purchase_Line";
	}
}
