using System;
using System.Globalization;

namespace Selletec.ErpLink.Navision
{
	/// <summary>
	/// Finds tables, fields, records and series numbers by name through the provider. Every table
	/// it opens and every record it allocates is closed or freed before it returns, but for the
	/// table that OpenTable returns.
	/// </summary>
	public class NavisionHelper
	{
		private const string SERIES_LINE_TABLE = "No. Series Line";

		private const string SERIES_CODE_FIELD = "Series Code";

		private const string STARTING_NO_FIELD = "Starting No.";

		private const string INCREMENT_BY_NO_FIELD = "Increment-by No.";

		private const string LAST_NO_USED_FIELD = "Last No. Used";

		private readonly NavisionProvider _provider;

		public NavisionHelper(NavisionProvider provider)
		{
			if (provider == null)
			{
				throw new ArgumentNullException("provider");
			}

			_provider = provider;
		}

		/// <summary>
		/// Opens the table with the given name; the caller closes it.
		/// </summary>
		public int OpenTable(string tableName)
		{
			for (int tableNo = _provider.NextTable(0); tableNo != 0; tableNo = _provider.NextTable(tableNo))
			{
				int tableHandle = _provider.OpenTable(tableNo);
				if (_provider.TableName(tableHandle) == tableName)
				{
					return tableHandle;
				}

				_provider.CloseTable(tableHandle);
			}

			throw new NavisionException(string.Format("Table '{0}' not found", tableName));
		}

		public NavisionField GetField(int tableHandle, string fieldName)
		{
			for (int fieldNo = _provider.NextField(tableHandle, 0); fieldNo != 0; fieldNo = _provider.NextField(tableHandle, fieldNo))
			{
				if (_provider.FieldName(tableHandle, fieldNo) == fieldName)
				{
					return new NavisionField(fieldName, fieldNo);
				}
			}

			throw new NavisionException(string.Format("Field '{1}' not found in table '{0}'", _provider.TableName(tableHandle), fieldName));
		}

		/// <summary>
		/// Returns the fields of the current key, which on a table just opened is its primary key.
		/// </summary>
		public NavisionField[] GetPrimaryKey(int tableHandle)
		{
			int[] key = _provider.GetCurrentKey(tableHandle);
			var fields = new NavisionField[key.Length];
			for (int i = 0; i < key.Length; i++)
			{
				fields[i] = new NavisionField(_provider.FieldName(tableHandle, key[i]), key[i]);
			}

			return fields;
		}

		public object GetFieldData(int tableHandle, int recordHandle, string fieldName)
		{
			return _provider.GetFieldData(tableHandle, recordHandle, GetField(tableHandle, fieldName).Number);
		}

		/// <summary>
		/// Writes the text to the field; the client converts it to the field's type.
		/// </summary>
		public void SetField(int tableHandle, int recordHandle, string fieldName, string value)
		{
			_provider.SetFieldData(tableHandle, recordHandle, GetField(tableHandle, fieldName), value);
		}

		/// <summary>
		/// Reads into recordHandle the first record whose fields have the given values; false when
		/// there is none. The filters are cleared again before it returns.
		/// </summary>
		public bool GetRecord(int tableHandle, int recordHandle, NavisionField[] fields, object[] values)
		{
			try
			{
				for (int i = 0; i < fields.Length; i++)
				{
					_provider.SetFilter(tableHandle, fields[i], Convert.ToString(values[i], CultureInfo.InvariantCulture));
				}

				return _provider.FindRecord(tableHandle, recordHandle, "-");
			}
			finally
			{
				foreach (NavisionField field in fields)
				{
					_provider.SetFilter(tableHandle, field, string.Empty);
				}
			}
		}

		public bool IsRecordContains(string tableName, string fieldName, string value)
		{
			int tableHandle = OpenTable(tableName);
			try
			{
				_provider.SetFilter(tableHandle, GetField(tableHandle, fieldName), value);
				return _provider.RecCount(tableHandle) > 0;
			}
			finally
			{
				_provider.CloseTable(tableHandle);
			}
		}

		/// <summary>
		/// Returns the field values of the last record, in key order, that has the given non-null
		/// values. When there is none, the given values are returned, each null replaced by the
		/// value of a new record.
		/// </summary>
		public object[] GetLastValues(string tableName, NavisionField[] fields, object[] values)
		{
			int tableHandle = OpenTable(tableName);
			int recordHandle = _provider.AllocRecord(tableHandle);
			try
			{
				for (int i = 0; i < fields.Length; i++)
				{
					if (values[i] != null)
					{
						_provider.SetFilter(tableHandle, fields[i], Convert.ToString(values[i], CultureInfo.InvariantCulture));
					}
				}

				bool found = _provider.FindRecord(tableHandle, recordHandle, "+");
				if (!found)
				{
					_provider.InitRecord(tableHandle, recordHandle);
				}

				var result = new object[fields.Length];
				for (int i = 0; i < fields.Length; i++)
				{
					result[i] = found || values[i] == null
						? _provider.GetFieldData(tableHandle, recordHandle, fields[i].Number)
						: values[i];
				}

				return result;
			}
			finally
			{
				_provider.FreeRecord(recordHandle);
				_provider.CloseTable(tableHandle);
			}
		}

		/// <summary>
		/// Takes the next number of a number series and stores it as the series' last number used.
		/// </summary>
		public string GenerateValueBySeries(string seriesCode)
		{
			int tableHandle = OpenTable(SERIES_LINE_TABLE);
			int recordHandle = _provider.AllocRecord(tableHandle);
			try
			{
				_provider.SetFilter(tableHandle, GetField(tableHandle, SERIES_CODE_FIELD), seriesCode);
				if (!_provider.FindRecord(tableHandle, recordHandle, "-"))
				{
					throw new NavisionException(string.Format("Number series '{0}' not found", seriesCode));
				}

				string lastNoUsed = GetFieldData(tableHandle, recordHandle, LAST_NO_USED_FIELD).ToString();
				string value = string.IsNullOrEmpty(lastNoUsed)
					? GetFieldData(tableHandle, recordHandle, STARTING_NO_FIELD).ToString()
					: IdGenerator.Next(lastNoUsed, Convert.ToInt32(GetFieldData(tableHandle, recordHandle, INCREMENT_BY_NO_FIELD)));

				SetField(tableHandle, recordHandle, LAST_NO_USED_FIELD, value);
				_provider.ModifyRecord(tableHandle, recordHandle);

				return value;
			}
			finally
			{
				_provider.FreeRecord(recordHandle);
				_provider.CloseTable(tableHandle);
			}
		}
	}
}
