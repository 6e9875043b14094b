using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using log4net;

namespace Selletec.ErpLink.Navision
{
	/// <summary>
	/// Imports one order document per call: every change it makes runs inside one provider write
	/// transaction, and the per-import line cache is cleared whether the import commits or rolls
	/// back.
	/// </summary>
	public class Importer : IImporter
	{
		#region Constants and Fields

		private const string REFERENCE_TABLE = "Reference";

		private const string REQUIRED_ITEM_TABLE = "RequiredItem";

		private const string NAME_MAPPING_TABLE = "NameMapping";

		private const string SERIES_TABLE = "Series";

		private const string CUSTOMER_TABLE = "Customer";

		/// <summary>
		/// Column name that mean that disposition only can be created (if row not found) but not updated (if row already exists).
		/// </summary>
		private const string ACTION_COLUMN = "Wmx2Nav_RowAction";

		private const string ONLY_CREATE_ACTION = "OnlyCreate";

		private static readonly ILog _log = LogManager.GetLogger(typeof(Importer));

		/// <summary>
		/// Prefix for skipped inputs in order.
		/// </summary>
		private const string FAKE_PREFIX = "Wmx2Nav_";

		/// <summary>
		/// Name of column with table name.
		/// </summary>
		private const string TABLE_COLUMN = "Table";

		/// <summary>
		/// Name of column with field name.
		/// </summary>
		private const string FIELD_COLUMN = "Field";

		/// <summary>
		/// Name of column with field value.
		/// </summary>
		private const string VALUE_COLUMN = "Value";

		/// <summary>
		/// Column name with value format string.
		/// </summary>
		private const string VALUE_FORMAT_COLUMN = "ValueFormat";

		/// <summary>
		/// Name of column with inner key.
		/// </summary>
		private const string INNER_KEY_COLUMN = "InnerKey";

		/// <summary>
		/// Name of column with source table name.
		/// </summary>
		private const string SOURCE_TABLE_COLUMN = "SourceTable";

		/// <summary>
		/// Name of column with destination table name.
		/// </summary>
		private const string DEST_TABLE_COLUMN = "DestTable";

		/// <summary>
		/// Name of column with source column name.
		/// </summary>
		private const string SOURCE_COLUMN_COLUMN = "SourceColumn";

		/// <summary>
		/// Column name with destination column name.
		/// </summary>
		private const string DEST_COLUMN_COLUMN = "DestColumn";

		/// <summary>
		/// Name of column with xml name of mapped table.
		/// </summary>
		private const string XML_NAME_COLUMN = "XmlName";

		/// <summary>
		/// Name of column with Navision name of mapped table.
		/// </summary>
		private const string DB_NAME_COLUMN = "DBName";

		/// <summary>
		/// Name of column in SalesHeader with order number.
		/// </summary>
		private const string ORDER_NUMBER_COLUMN = "No.";

		/// <summary>
		/// Name of column with code value/
		/// </summary>
		private const string SERIES_CODE_COLUMN = "Code";

		/// <summary>
		/// Navision column with purchase order number.
		/// </summary>
		private const string DOCUMENT_NO_COLUMN = "Document No.";

		private const string PURCHASE_ORDER_NO_COLUMN = "Purchase_Order_No.";

		private const string PURCHASE_ORDER_LINE_NO_COLUMN = "Purch._Order_Line_No.";

		private const string SAVE_CUSTOMER_NO_COLUMN = "Wmx2Nav_SaveCustomerNo";

		/// <summary>
		/// The navision provider.
		/// </summary>
		private readonly NavisionProvider _provider;

		private readonly TableNames _tableNames;

		private readonly Dictionary<string, ProductInfo> _lines;

		private NavisionHelper _helper;

		/// <summary>
		/// Importing order data.
		/// </summary>
		private DataSet _dataSet;

		/// <summary>
		/// Navision reference.
		/// </summary>
		private DataTable _referenceTable;

		/// <summary>
		/// Table with columns that must be already exists in database.
		/// </summary>
		private DataTable _requiredItemTable;

		/// <summary>
		/// Navision name mapping.
		/// </summary>
		private DataTable _nameMapping;

		/// <summary>
		/// Table where navision id generatin settings specified.
		/// </summary>
		private DataTable _seriesTable;

		/// <summary>
		/// To extract purchase Order number for stored link record
		/// Save it in Importer Imported Object
		/// </summary>
		private string _orderNumber;

		/// <summary>
		/// Table names which must not be analysed.
		/// </summary>
		private static readonly string[] _ignoredTables =
			{ REFERENCE_TABLE, REQUIRED_ITEM_TABLE, NAME_MAPPING_TABLE, SERIES_TABLE };

		#endregion

		#region Public Properties
		public bool IsXsltExtensionsExists
		{
			get { return false; }
		}
		#endregion

		#region Constructors and Destructors

		public Importer(NavisionProvider provider, TableNames tableNames)
		{
			if (provider == null)
			{
				throw new ArgumentNullException("provider");
			}

			if (tableNames == null)
			{
				throw new ArgumentNullException("tableNames");
			}

			_provider = provider;
			_tableNames = tableNames;

			_lines = new Dictionary<string, ProductInfo>();
		}

		#endregion

		#region Public methods

		public void Open()
		{
			_provider.Open();
			_helper = new NavisionHelper(_provider);
		}

		public void Close()
		{
			_provider.Close();
		}

		/// <summary>
		/// Returns the sales header order number, or null when the document has no sales header
		/// table. Open must be called first, because the helper is created there.
		/// </summary>
		public string Import(XmlDocument order)
		{
			if (order == null)
			{
				throw new ArgumentNullException("order");
			}

			InitializeData(order);

			_log.Debug("Begin transaction");

			_provider.BeginWriteTransaction();

			try
			{
				// Reset inside the transaction so a number from an earlier import is never
				// returned for this one.
				_orderNumber = null;
				Process();

				_log.Debug("Commit transaction");
				_provider.EndWriteTransaction();

				return _orderNumber;
			}
			catch
			{
				_log.Info("Rollback changes");
				_provider.AbortWriteTransaction();
				// Rethrows after rollback so the caller still sees the original exception.
				throw;
			}
			finally
			{
				// The line cache is keyed by sales line number, so clearing it stops a later
				// import from hitting duplicate keys in Dictionary.Add.
				_lines.Clear();
			}
		}

		public void AddXsltExtensions(XsltArgumentList argumentList)
		{
			throw new NotSupportedException();
		}

		#endregion

		/// <summary>
		/// Initailize all tables and keeps them.
		/// </summary>
		/// <param name="order"></param>
		private void InitializeData(IXPathNavigable order)
		{
			// read whole document to dataset
			_dataSet = ReadDataSet(order);

			// sets name mapping

			_nameMapping = _dataSet.Tables[NAME_MAPPING_TABLE] ?? new DataTable(NAME_MAPPING_TABLE);

			// Missing control tables become empty tables so later Select and filter calls work
			// without null checks. The series table is the exception and stays null when absent.
			_referenceTable = _dataSet.Tables[REFERENCE_TABLE] ?? new DataTable(REFERENCE_TABLE);

			_requiredItemTable = _dataSet.Tables[REQUIRED_ITEM_TABLE] ?? new DataTable(REQUIRED_ITEM_TABLE);

			_seriesTable = _dataSet.Tables[SERIES_TABLE];

			// Must run after the tables are assigned, because filters fail on columns that do not
			// exist.
			FixTablesStucture();
		}

		private static DataSet ReadDataSet(IXPathNavigable order)
		{
			var dataSet = new DataSet();
			XPathNavigator nav = order.CreateNavigator();

			if (nav == null)
			{
				throw new InvalidOperationException("Wrong order document: navigator is a null reference");
			}

			using (XmlReader reader = nav.ReadSubtree())
			{
				dataSet.ReadXml(reader);
			}

			return dataSet;
		}

		/// <summary>
		/// Process data (for example, proccess tables in right order).
		/// </summary>
		private void Process()
		{
			// Every required record is checked before any table is written, so a missing record
			// aborts the import before any change is made.
			foreach (DataRow tableRow in _requiredItemTable.Rows)
			{
				string value = (string)tableRow[VALUE_COLUMN];
				string tableName = GetNavisionTableName((string)tableRow[TABLE_COLUMN]);
				string fieldName = GetNavisionColumnName((string)tableRow[FIELD_COLUMN]);

				if (!_helper.IsRecordContains(tableName, fieldName, value))
				{
					string message = string.Format("Record with [{1}] = '{2}' in '{0}' table not found", tableName,
						fieldName, value);

					throw new RequiredRecordNotFoundException(message);
				}
			}

			// Tables are imported in document order. A reference value is only stored after its
			// source record is processed, so source tables must come before the tables that read
			// from them.
			foreach (DataTable table in _dataSet.Tables)
			{
				if (IsIgnoredTable(table))
				{
					continue;
				}

				_log.Debug(string.Format("Process table {0}", table.TableName));
				ProcessTable(table);
			}

			/*
			 * Write purchase order data to the sales lines which generated this order
			 */
			ProcessBackReferences();
		}

		/// <summary>
		/// Writes purchase order info to sales lines
		/// because the info about purchase order is known only after all reference data sets
		/// </summary>
		private void ProcessBackReferences()
		{
			_log.Debug("Write purchase order info");

			// This runs after all tables are done, because a purchase line's order and line
			// numbers are known only once the purchase lines have been imported.
			int tableHandle = _helper.OpenTable(GetNavisionTableName(_tableNames.SalesLine));
			int recordHandle = _provider.AllocRecord(tableHandle);
			try
			{
				foreach (ProductInfo productLine in _lines.Values)
				{
					// Sales lines with no matching purchase line are left untouched.
					if (productLine.SalesLineKey == null || productLine.PurchaseOrderNo == null)
					{
						continue;
					}

					PrimaryKeyInfo info = productLine.SalesLineKey;
					if (!_helper.GetRecord(tableHandle, recordHandle, info.Fileds, info.Values))
					{
						throw new ApplicationException(string.Format("Could not find record"));
					}

					_log.Debug(string.Format("Set [{0}].[{1}] = '{2}'",
											 GetNavisionTableName(_tableNames.SalesLine),
											 GetNavisionColumnName(PURCHASE_ORDER_NO_COLUMN),
											 productLine.PurchaseOrderNo));

					_helper.SetField(
						tableHandle,
						recordHandle,
						GetNavisionColumnName(PURCHASE_ORDER_NO_COLUMN),
						productLine.PurchaseOrderNo);


					_log.Debug(string.Format("Set [{0}].[{1}] = '{2}'",
											 GetNavisionTableName(_tableNames.SalesLine),
											 GetNavisionColumnName(PURCHASE_ORDER_LINE_NO_COLUMN),
											 productLine.PurchaseLineNo));

					_helper.SetField(
						tableHandle,
						recordHandle,
						GetNavisionColumnName(PURCHASE_ORDER_LINE_NO_COLUMN),
						productLine.PurchaseLineNo);

					_log.Debug("Save changes");
					_provider.ModifyRecord(tableHandle, recordHandle);

				}
			}
			finally
			{
				_provider.FreeRecord(recordHandle);

				_provider.CloseTable(tableHandle);
			}
		}

		/// <summary>
		/// Determines whether the specified table is ignored table.
		/// </summary>
		/// <param name="table"></param>
		/// <returns>
		/// 	<c>true</c> if the specified table is ignored table; otherwise, <c>false</c>.
		/// </returns>
		private static bool IsIgnoredTable(DataTable table)
		{
			// Matching ignores case, so "reference" is skipped as well as "Reference".
			Predicate<string> match = delegate(string item) { return item.Equals(table.TableName, StringComparison.OrdinalIgnoreCase); };
			return Array.Exists(_ignoredTables, match);
		}

		/// <summary>
		/// Fix tables with for importing (create new colum where needed etc.)
		/// </summary>
		private void FixTablesStucture()
		{
			// add column with name of table with connected data
			AddColumns(_referenceTable, new[]
				{DEST_TABLE_COLUMN, DEST_COLUMN_COLUMN, SOURCE_TABLE_COLUMN, SOURCE_COLUMN_COLUMN, INNER_KEY_COLUMN, VALUE_COLUMN, VALUE_FORMAT_COLUMN});

			AddColumns(_nameMapping, new[]
				{XML_NAME_COLUMN, DB_NAME_COLUMN});
		}

		/// <summary>
		/// Import records to table from XML node (row from dataset)
		/// </summary>
		/// <param name="table"></param>
		private void ProcessTable(DataTable table)
		{
			string tableName = GetNavisionTableName(table.TableName);

			int tableHandle = _helper.OpenTable(tableName);
			try
			{
				NavisionField[] keyFields = GetKeyFields(table, tableHandle);

				foreach (DataRow row in table.Rows)
				{
					ImportRecord(tableHandle, row, keyFields);
				}
			}
			catch (Exception ex)
			{
				_log.Error(ex);
				throw;
			}
			finally
			{
				_provider.CloseTable(tableHandle);
			}
		}

		/// <summary>
		/// Writes record to navision.
		/// </summary>
		/// <param name="tableHandle">Handle of table</param>
		/// <param name="row"></param>
		/// <param name="keyFields"></param>
		private void ImportRecord(int tableHandle, DataRow row, NavisionField[] keyFields)
		{
			// With no key columns marked by a trailing "-", the record is looked up by the table's
			// primary key.
			if (keyFields.Length == 0)
			{
				keyFields = _helper.GetPrimaryKey(tableHandle);
			}

			string[] values = GetValues(keyFields, row);

			int recordHandle = _provider.AllocRecord(tableHandle);
			try
			{
				bool newRecord = !_helper.GetRecord(tableHandle, recordHandle, keyFields, values);

				// Existing records are changed only when the row does not ask for OnlyCreate. New
				// records are always filled.
				bool modificationAllowed = newRecord || IsModificationAllowed(row);

				PrimaryKeyInfo recordInfo = newRecord ? InitRecord(recordHandle, row, tableHandle) : new PrimaryKeyInfo(keyFields, values);

				// The first key field's XML value is the inner key that links this row to its
				// reference entries.
				string xmlInnerKeyValue = keyFields.Length > 0 ? row[GetXmlColumnName(row.Table, keyFields[0].Name)].ToString() : null;

				if (xmlInnerKeyValue != null)
				{
					// Child values are set before SetColumns, so explicit row columns can
					// overwrite values copied from a parent.
					SetChildValues(row.Table.TableName, tableHandle, recordHandle, xmlInnerKeyValue);
				}

				if (modificationAllowed)
				{
					SetColumns(tableHandle, recordHandle, row);
				}

				// must be after SetColumns() because it can modify columns
				if (xmlInnerKeyValue != null)
				{
					StoreParentValues(row, tableHandle, recordHandle, xmlInnerKeyValue);
				}

				if (row.Table.TableName == _tableNames.SalesHeader)
				{
					_orderNumber = _helper.GetFieldData(tableHandle, recordHandle, ORDER_NUMBER_COLUMN).ToString();
				}
				else if (row.Table.TableName == _tableNames.SalesLine)
				{
					string key = _helper.GetFieldData(tableHandle, recordHandle, "Line No.").ToString();
					// Add throws on a duplicate line number, which aborts the whole import.
					_lines.Add(key, new ProductInfo(recordInfo));
				}
				else if (row.Table.TableName == _tableNames.PurchaseLine)
				{
					StorePurchaseOrderLineData(tableHandle, recordHandle);
				}
				else if (row.Table.TableName == CUSTOMER_TABLE)
				{
					TrySaveCustomerNumber(recordHandle, row, tableHandle);
				} 

				// insert or modify record in Navision table

				if (newRecord)
				{
					// Series fields are generated only for inserts, so existing records keep their
					// numbers.
					SetSeriesFields(row.Table.TableName, tableHandle, recordHandle);

					_log.Debug("Insert record");
					_provider.InsertRecord(tableHandle, recordHandle);
				}
				else if (modificationAllowed)
				{
					_log.Debug("Modify record");
					_provider.ModifyRecord(tableHandle, recordHandle);
				}
				else
				{
					_log.Debug("Record exists, modification not allowed.");
				}
			}
			finally
			{
				_provider.FreeRecord(recordHandle);
			}
		}

		/// <summary>
		/// How to read Action Mask column flags.
		/// </summary>
		/// <param name="row"></param>
		/// <returns>
		/// The is modification allowed.
		/// </returns>
		private static bool IsModificationAllowed(DataRow row)
		{
			if (!row.Table.Columns.Contains(ACTION_COLUMN))
			{
				return true;
			}

			var mask = row[ACTION_COLUMN] as string;

			// A missing or non-string action value allows modification; only "OnlyCreate", matched
			// without regard to case, blocks it.
			return (!string.Equals(mask, ONLY_CREATE_ACTION, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Extract and write purchase order information to Lines list.
		/// </summary>
		/// <param name="tableHandle"></param>
		/// <param name="recordHandle"></param>
		private void StorePurchaseOrderLineData(int tableHandle, int recordHandle)
		{
			string orderNo = _helper.GetFieldData(tableHandle, recordHandle, DOCUMENT_NO_COLUMN).ToString();
			string lineNo = _helper.GetFieldData(tableHandle, recordHandle, "Line No.").ToString();
			string orderLineNo = _helper.GetFieldData(tableHandle, recordHandle, "Sales Order Line No.").ToString();

			ProductInfo product;
			// Purchase lines whose Sales Order Line No. does not match an imported sales line are
			// ignored.
			if(!_lines.TryGetValue(orderLineNo, out product))
			{
				return;
			}

			product.PurchaseOrderNo = orderNo;
			product.PurchaseLineNo = lineNo;
		}

		/// <summary>
		/// Try to save customer number in the row to database.
		/// </summary>
		private void TrySaveCustomerNumber(int recordHandle, DataRow row, int tableHandle)
		{
			if(!row.Table.Columns.Contains(SAVE_CUSTOMER_NO_COLUMN))
			{
				return;
			}

			string customerNo = row[SAVE_CUSTOMER_NO_COLUMN] as string;

			if(customerNo == null)
			{
				return;
			}
			
			string orderNo = _helper.GetFieldData(tableHandle, recordHandle, ORDER_NUMBER_COLUMN).ToString();

			// The message passes orderNo into the customer placeholder and customerNo into the
			// contact placeholder, so the logged values appear in swapped slots.
			_log.Info(string.Format("Save customer number '{0}' to contact '{1}'", orderNo, customerNo));
			
			ServiceAgent.Current.SaveCustomerNumber(customerNo, orderNo);
		}

		private void SetSeriesFields(string tableName, int tableHandle, int recordHandle)
		{
			if (_seriesTable == null)
			{
				return;
			}

			// Selects series rows that are not marked as primary key, meaning PrimaryKey is absent
			// or '0'. Key series (PrimaryKey='1') are handled in GenerateNewPrimaryKey.
			DataRow[] rows = _seriesTable.Select(string.Format("Table='{0}' AND ( PrimaryKey IS NULL OR PrimaryKey='0' )", tableName));

			foreach (DataRow seriesRow in rows)
			{
				string value = _helper.GenerateValueBySeries((string)seriesRow[SERIES_CODE_COLUMN]);

				string field = seriesRow[FIELD_COLUMN] as string;

				if (field != null)
				{
					_log.Debug(string.Format("Set [{0}].[{1}] = '{2}'", tableName, field, value));
					_helper.SetField(tableHandle, recordHandle, GetNavisionColumnName(field), value);
				}
			}
		}

		/// <summary>
		/// Initialize new record in database (fill keys and reference)
		/// </summary>
		/// <param name="recordHandle"></param>
		/// <param name="row"></param>
		/// <param name="tableHandle"></param>
		/// <returns></returns>
		private PrimaryKeyInfo InitRecord(int recordHandle, DataRow row, int tableHandle)
		{
			_log.Debug("Init new record");

			NavisionField[] primaryKeyFields = _helper.GetPrimaryKey(tableHandle);
			var previousValues = new object[primaryKeyFields.Length];
			for (int i = 0; i < primaryKeyFields.Length; i++)
			{
				string fileName = GetXmlColumnName(row.Table, primaryKeyFields[i].Name);
				if (row.Table.Columns.Contains(fileName))
				{
					previousValues[i] = GetColumnValue(row, fileName);
				}
			}
			// The last existing key values, looked up from the values the row supplies, seed any
			// key parts that the row and series do not provide.
			object[] primaryKeyValues = _helper.GetLastValues(GetNavisionTableName(row.Table.TableName), primaryKeyFields,
				previousValues);

			// Fills primaryKeyValues in place.
			GenerateNewPrimaryKey(row, primaryKeyFields, primaryKeyValues);

			_provider.InitRecord(tableHandle, recordHandle);

			for (int i = 0; i < primaryKeyFields.Length; i++)
			{
				_log.Debug(string.Format("Set [{0}].[{1}] = '{2}'", row.Table.TableName, primaryKeyFields[i].Name, primaryKeyValues[i]));
				_provider.SetFieldData(tableHandle, recordHandle, primaryKeyFields[i], primaryKeyValues[i]);
			}

			return new PrimaryKeyInfo(primaryKeyFields, primaryKeyValues);
		}

		/// <summary>
		/// Generate values for primary keys.
		/// </summary>
		/// <param name="row">Data row.</param>
		/// <param name="primaryKeyFields"></param>
		/// <param name="values"></param>
		private void GenerateNewPrimaryKey(DataRow row, NavisionField[] primaryKeyFields, object[] values)
		{
			for (int i = 0; i < primaryKeyFields.Length; i++)
			{
				string fileName = GetXmlColumnName(row.Table, primaryKeyFields[i].Name);

				string seriesCode = GetSeriesCode(row.Table.TableName, fileName);
				if (seriesCode != null)
				{
					values[i] = _helper.GenerateValueBySeries(seriesCode);
				}
				else if (row.Table.Columns.Contains(fileName))
				{
					values[i] = GetColumnValue(row, fileName);
				}
				else
				{
					// Numeric key parts that come from neither a series nor the row are
					// incremented: "10000" becomes "10001". Non-numeric values and numbers beyond the
					// int range are kept unchanged.
					string previous = values[i].ToString();
					try
					{
						int index = int.Parse(previous);
						values[i] = (index + 1).ToString();
					}
					catch (FormatException)
					{
					}
					catch (OverflowException)
					{
					}
				}
			}
		}

		private void StoreParentValues(DataRow row, int tableHandle, int recordHandle, string innerKeyValue)
		{
			string tableName = row.Table.TableName;

			// Reference rows with no InnerKey apply to every row of the source table.
			string filter = String.Format("{0}='{1}' AND ( {2}='{3}' OR {2} IS NULL )", SOURCE_TABLE_COLUMN, tableName, INNER_KEY_COLUMN, innerKeyValue.Replace("'", "''"));
			var view = new DataView(_referenceTable, filter, null, DataViewRowState.CurrentRows) {AllowEdit = true};

			foreach (DataRowView referenceRow in view)
			{
				string sourceTable = (string)referenceRow[SOURCE_TABLE_COLUMN];
				string destTable = (string)referenceRow[DEST_TABLE_COLUMN];
				string sourceField = GetNavisionColumnName((string)referenceRow[SOURCE_COLUMN_COLUMN]);
				string destField = GetNavisionColumnName((string)referenceRow[DEST_COLUMN_COLUMN]);

				var value = _helper.GetFieldData(tableHandle, recordHandle, sourceField).ToString();

				value = PrepareReferenceValue(referenceRow, value);

				// When source and destination are different tables, the value is held in the
				// reference row until SetChildValues picks it up. When they are the same table,
				// the field is copied within the current record.
				if(!string.Equals(destTable, sourceTable, StringComparison.OrdinalIgnoreCase))
				{
					_log.Debug(string.Format("Store value from [{0}]='{1}' for [{2}].[{3}] with innerKey={4}", sourceField, value, destTable, destField, innerKeyValue));
					referenceRow[VALUE_COLUMN] = value;
				}
				else
				{
					_log.Debug(string.Format("Set field [{0}]='{1}' from field [{2}] with innerKey={3}", destField, value, sourceField, innerKeyValue));
					_helper.SetField(tableHandle, recordHandle, destField, value);
				}
			}
		}

		/// <summary>
		/// Prepares value with format to save.
		/// </summary>
		/// <remarks>
		/// If no sufficient information found, original value is returned.
		/// </remarks>
		/// <param name="referenceRow"></param>
		/// <param name="value">Value need to format.</param>
		/// <returns></returns>
		private static string PrepareReferenceValue(DataRowView referenceRow, string value)
		{
			string format = (referenceRow[VALUE_FORMAT_COLUMN] != DBNull.Value) ? (string)referenceRow[VALUE_FORMAT_COLUMN] : null;

			if (format == null)
			{
				return value;
			}

			// The format gets the value as {0}; for example, "PO-{0}" with "123" gives "PO-123".
			return string.Format(format, value);
		}

		private void SetChildValues(string tableName, int tableHandle, int recordHandle, string innerKeyValue)
		{
			string filter = String.Format("{0}='{1}' AND ( {2}='{3}' OR {2} IS NULL )", DEST_TABLE_COLUMN, tableName, INNER_KEY_COLUMN, innerKeyValue.Replace("'", "''"));
			DataRow[] children = _referenceTable.Select(filter);

			foreach (DataRow referenceRow in children)
			{
				// A reference whose source record has not been processed yet has no value, so the
				// field is left as it is.
				if (referenceRow[VALUE_COLUMN] == DBNull.Value)
				{
					continue;
				}
				
				string fileName = GetNavisionColumnName((string)referenceRow[DEST_COLUMN_COLUMN]);
				string value = (string)referenceRow[VALUE_COLUMN];

				_log.Debug(string.Format("Set child field [{0}]='{1}' for table {2} with innerKey={3}", fileName, value, tableName, innerKeyValue));
				_helper.SetField(tableHandle, recordHandle, fileName, value);
			}
		}

		/// <summary>
		/// Return value for field
		/// </summary>
		/// <param name="fields"></param>
		/// <param name="row"></param>
		/// <returns></returns>
		private string[] GetValues(IEnumerable<NavisionField> fields, DataRow row)
		{
			var values = new List<string>();

			foreach (NavisionField fld in fields)
			{
				string fileName = GetXmlColumnName(row.Table, fld.Name);
				string value = GetColumnValue(row, fileName);
				values.Add(value);
			}

			return values.ToArray();
		}

		/// <summary>
		/// Get key columns.
		/// </summary>
		/// <param name="dataTable">Table.</param>
		/// <returns>Array of key columns.</returns>
		private NavisionField[] GetKeyFields(DataTable dataTable, int tableHandle)
		{
			var keys = new List<NavisionField>(2);

			foreach (DataColumn column in dataTable.Columns)
			{
				string columnName = column.ColumnName;

				if (columnName.EndsWith("-"))
				{
					keys.Add(_helper.GetField(tableHandle, GetNavisionColumnName(column.ColumnName)));
				}
			}

			return keys.ToArray();
		}

		private void SetColumns(int tableHandle, int recordHandle, DataRow row)
		{
			string tableName = GetNavisionTableName(row.Table.TableName);

			foreach (DataColumn tableColumn in row.Table.Columns)
			{
				string fieldName = GetNavisionColumnName(tableColumn.ColumnName);
				if (fieldName == null)
				{
					continue;
				}

				string value = GetColumnValue(row, tableColumn.ColumnName);

				if (value != null)
				{
					_log.Debug(string.Format("Set [{0}].[{1}] = '{2}'", tableName, fieldName, value));
					_helper.SetField(tableHandle, recordHandle, fieldName, value);
				}
			}
		}

		/// <summary>
		/// Return value from xml-node.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="columnName"></param>
		/// <returns></returns>
		private string GetColumnValue(DataRow row, string columnName)
		{
			object innerValue = row.IsNull(columnName) ? null : row[columnName];
			string value = (innerValue == null || innerValue == DBNull.Value) ? null : innerValue.ToString();

			// A single matching reference row that holds a value overrides the XML value. When none
			// or several match, or the one match has no value yet, the XML value is kept. A null
			// value matches only references with InnerKey='' or no InnerKey.
			string reference = string.Format("{0}='{1}' AND {2}='{3}' AND ( {4}='{5}' OR {4} IS NULL )",
			                                 DEST_TABLE_COLUMN, row.Table.TableName,
			                                 DEST_COLUMN_COLUMN, columnName,
			                                 INNER_KEY_COLUMN, innerValue == null ? "" : innerValue.ToString().Replace("'", "''"));
			var rows = _referenceTable.Select(reference);
			if (rows.Length == 1 && rows[0][VALUE_COLUMN] != DBNull.Value)
			{
				value = rows[0][VALUE_COLUMN].ToString();
			}
			return value;
		}

		private string GetXmlColumnName(DataTable table, string navisionName)
		{
			DataRow[] valueRows = _nameMapping.Select(string.Format("{0}='{1}'", DB_NAME_COLUMN, navisionName));

			if (valueRows.Length == 1)
			{
				return (string)valueRows[0][XML_NAME_COLUMN];
			}

			// Without a mapping, spaces become underscores. When no plain column has that name,
			// the "-" key-marker form is assumed.
			string name = navisionName.Replace(" ", "_");
			if (table.Columns.Contains(name))
			{
				return name;
			}

			return name + "-";
		}

		/// <summary>
		/// Return name from XML schema by name which will be used in Navision tables.
		/// </summary>
		/// <param name="tableName">Xml name of table.</param>
		/// <returns>Navision name of table.</returns>
		private string GetNavisionTableName(string tableName)
		{
			DataRow[] valueRows = _nameMapping.Select(string.Format("{0}='{1}'", XML_NAME_COLUMN, tableName));

			if (valueRows.Length == 1)
			{
				return (string)valueRows[0][DB_NAME_COLUMN];
			}

			else
			{
				return tableName.Replace("_", " ");
			}
		}

		/// <summary>
		/// Return name from XML schema by name which will be used in Navision tables.
		/// </summary>
		/// <param name="columnName">Xml name of column.</param>
		/// <returns>Navision name of column.</returns>
		private string GetNavisionColumnName(string columnName)
		{
			// Columns with the Wmx2Nav_ prefix are control columns and are never written to the
			// database.
			if (columnName.StartsWith(FAKE_PREFIX, StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}

			DataRow[] valueRows = _nameMapping.Select(string.Format("{0}='{1}'", XML_NAME_COLUMN, columnName));

			if (valueRows.Length == 1)
			{
				return (string)valueRows[0][DB_NAME_COLUMN];
			}

			columnName = columnName.Replace("_", " ");

			// Underscores become spaces and a trailing key marker "-" is dropped: "Sell_to_No.-"
			// becomes "Sell to No.".
			return columnName.EndsWith("-") ? columnName.Substring(0, columnName.Length - 1) : columnName;
		}

		private string GetSeriesCode(string table, string field)
		{
			if (_seriesTable == null)
			{
				return null;
			}

			DataRow[] rows = _seriesTable.Select(String.Format("Table='{0}' AND Field='{1}' AND PrimaryKey='1'", table, field));

			// A missing or ambiguous series entry means no series is used.
			if (rows.Length != 1)
			{
				return null;
			}
			return (string)rows[0][SERIES_CODE_COLUMN];
		}

		/// <summary>
		/// Add columns to table
		/// </summary>
		/// <param name="table">table</param>
		/// <param name="columnNames">column names</param>
		private static void AddColumns(DataTable table, IEnumerable<string> columnNames)
		{
			foreach (string column in columnNames)
			{
				if (!table.Columns.Contains(column))
				{
					table.Columns.Add(column);
				}
			}
		}
	}
}
