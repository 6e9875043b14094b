using System;

namespace Selletec.ErpLink.Navision
{
	/// <summary>
	/// A record that the import document requires is not in the database.
	/// </summary>
	[Serializable]
	public class RequiredRecordNotFoundException : Exception
	{
		public RequiredRecordNotFoundException(string message)
			: base(message)
		{ }
	}
}
