namespace Selletec.ErpLink.Navision
{
	/// <summary>
	/// Class which provides access to Navision database.
	/// </summary>
	public abstract class NavisionProvider
	{
		private NavisionConnectionSettings _settings;

		/// <summary>
		/// Abstract access to the database through integer handles. Every handle from OpenTable and
		/// AllocRecord has to be released with CloseTable and FreeRecord, as Importer does in
		/// finally blocks.
		/// </summary>
		public abstract void AllowRecordNotFound();

		/// <summary>
		/// Opens connection to Navision.
		/// </summary>
		public abstract void Open();

		/// <summary>
		/// Closes connection to Navision.
		/// </summary>
		public abstract void Close();

		/// <summary>
		/// Begins transaction which will end by <code>EndWriteTransaction</code> or <code>AbortWriteTransaction</code>
		/// </summary>
		public abstract void BeginWriteTransaction();

		/// <summary>
		/// Ends transaction for writing which was started by a call of <code>BeginWriteTransaction</code> and aborts transaction.
		/// </summary>
		public abstract void AbortWriteTransaction();

		/// <summary>
		/// Ends transaction for writing which was started by a call of <code>BeginWriteTransaction</code>.
		/// </summary>
		public abstract void EndWriteTransaction();

		public abstract int OpenTable(int tableNo);

		public abstract void CloseTable(int tableHandle);

		public abstract int NextTable(int tableNo);

		/// <summary>
		/// Gets the table name.
		/// </summary>
		/// <param name="tableHandle">Handle of table.</param>
		/// <returns>Table name.</returns>
		public abstract string TableName(int tableHandle);

		public abstract int[] GetCurrentKey(int tableHandle);

		public abstract void CalcFields(int tableHandle, int recordHandle, int[] fieldNoArray);

		public abstract void CalcSums(int tableHandle, int recordHandle, int[] fieldNoArray);

		public abstract int NextField(int tableHandle, int fieldNo);

		public abstract string FieldName(int tableHandle, int fieldNo);

		public abstract int FieldType(int tableHandle, int fieldNo);

		public abstract void SetFieldData(int tableHandle, int recordHandle, NavisionField field, object value);

		public abstract object GetFieldData(int tableHandle, int recordHandle, int fieldNo);

		public abstract int AllocRecord(int tableHandle);

		/// <summary>
		/// Find record by specific search method.
		/// </summary>
		/// <param name="tableHandle"></param>
		/// <param name="recordHandle"></param>
		/// <param name="searchMethod"></param>
		/// <returns>Returns true if record found, false otherwise</returns>
		public abstract bool FindRecord(int tableHandle, int recordHandle, string searchMethod);

		public abstract void FreeRecord(int recordHandle);

		public abstract void InitRecord(int tableHandle, int recordHandle);

		/// <summary>
		/// The bool result means success; Importer ignores it for inserts and modifies.
		/// </summary>
		public abstract bool InsertRecord(int tableHandle, int recordHandle);

		public abstract bool ModifyRecord(int tableHandle, int recordHandle);

		public abstract void SetFilter(int tableHandle, NavisionField field, string value);

		public abstract int RecCount(int tableHandle);

		protected NavisionConnectionSettings Settings
		{
			get { return _settings; }
		}

		public NavisionProvider(
			NavisionConnectionSettings settings
			)
		{
			_settings = settings;
		}

		/// <summary>
		/// Leaves Settings null for subclasses that do not use connection settings.
		/// </summary>
		protected NavisionProvider()
		{
		}
	}
}
