// Stand-in for C/FRONT, the COM client library of a Navision 3.70 database, which these machines
// lack. It keeps a small database in one XML file and has only the members that
// NavisionProvider370b calls. It is no Navision: no FlowFields, no triggers, no permissions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace CFRONTLib
{
    /// <summary>
    /// A database file: companies, each with tables (number, name, fields, primary key, records).
    /// Field types use the client's codes: 0 Text, 1 Date, 2 Time, 3 Boolean, 4 Integer, 5 Code,
    /// 6 Option, 7 Decimal, 8 BLOB.
    /// </summary>
    public class CFRONTClass
    {
        private class Table
        {
            public int No;
            public string Name;
            public int[] Key;
            public SortedDictionary<int, KeyValuePair<string, short>> Fields = new SortedDictionary<int, KeyValuePair<string, short>>();
            public List<Dictionary<int, object>> Records = new List<Dictionary<int, object>>();
        }

        private class TableView
        {
            public Table Table;
            public Dictionary<int, object> Filters = new Dictionary<int, object>();
        }

        private string _databaseFile;
        private Dictionary<string, SortedDictionary<int, Table>> _companies;
        private SortedDictionary<int, Table> _tables;
        private Dictionary<Table, List<Dictionary<int, object>>> _transaction;
        private readonly Dictionary<int, TableView> _tableHandles = new Dictionary<int, TableView>();
        private readonly Dictionary<int, Dictionary<int, object>> _recordHandles = new Dictionary<int, Dictionary<int, object>>();
        private int _lastHandle;

        public bool HideError { get; set; }

        public void AllowRecordNotFound()
        {
        }

        /// <summary>
        /// Every argument but DatabaseName is ignored in this stub, which reads it as the path of
        /// the XML database file, whereas C/FRONT connects to a server with these settings.
        /// </summary>
        public void ConnectServerAndOpenDatabase(string DriverName, string ServerName, string NetType, string DatabaseName, int CacheSize, bool UseCommitCache, bool NTAuthentication, string UserID, string PassWord)
        {
            var document = XDocument.Load(DatabaseName);
            _companies = new Dictionary<string, SortedDictionary<int, Table>>();
            foreach (var company in document.Root.Elements("Company"))
            {
                var tables = new SortedDictionary<int, Table>();
                foreach (var element in company.Elements("Table"))
                {
                    var table = new Table
                    {
                        No = (int)element.Attribute("No"),
                        Name = (string)element.Attribute("Name"),
                        Key = ((string)element.Attribute("Key")).Split(',').Select(int.Parse).ToArray()
                    };
                    foreach (var field in element.Elements("Field"))
                        table.Fields.Add((int)field.Attribute("No"), new KeyValuePair<string, short>((string)field.Attribute("Name"), (short)(int)field.Attribute("Type")));
                    foreach (var record in element.Elements("Record"))
                    {
                        var values = NewRecord(table);
                        foreach (var value in record.Elements("Value"))
                        {
                            int fieldNo = (int)value.Attribute("Field");
                            values[fieldNo] = ToFieldType(table.Fields[fieldNo].Value, value.Value);
                        }
                        table.Records.Add(values);
                    }
                    tables.Add(table.No, table);
                }
                _companies.Add((string)company.Attribute("Name"), tables);
            }
            _databaseFile = DatabaseName;
        }

        public void OpenCompany(string CompanyName)
        {
            if (!_companies.TryGetValue(CompanyName ?? string.Empty, out _tables))
                throw new COMException(string.Format("The company {0} does not exist.", CompanyName));
        }

        public void CloseCompany()
        {
            _tables = null;
        }

        public void CloseDatabase()
        {
            _companies = null;
            _tables = null;
        }

        /// <summary>
        /// Begins a write transaction: what is written until EWT is saved to the file then, and
        /// AWT puts the records back as they were here.
        /// </summary>
        public void BWT()
        {
            _transaction = _tables.Values.ToDictionary(table => table, table => table.Records.Select(record => new Dictionary<int, object>(record)).ToList());
        }

        public void EWT()
        {
            _transaction = null;
            Save();
        }

        public void AWT()
        {
            foreach (var table in _transaction)
                table.Key.Records = table.Value;
            _transaction = null;
        }

        public int NextTable(int TableNo)
        {
            return _tables.Keys.FirstOrDefault(no => no > TableNo);
        }

        public bool OpenTable(ref int hTableRef, int TableNo)
        {
            Table table;
            if (!_tables.TryGetValue(TableNo, out table))
                return false;
            hTableRef = ++_lastHandle;
            _tableHandles.Add(hTableRef, new TableView { Table = table });
            return true;
        }

        public void CloseTable(int hTable)
        {
            _tableHandles.Remove(hTable);
        }

        public string TableName(int hTable)
        {
            return _tableHandles[hTable].Table.Name;
        }

        public object GetCurrentKey(int hTable)
        {
            return _tableHandles[hTable].Table.Key.ToArray();
        }

        public int NextField(int hTable, int FieldNo)
        {
            return _tableHandles[hTable].Table.Fields.Keys.FirstOrDefault(no => no > FieldNo);
        }

        public string FieldName(int hTable, int FieldNo)
        {
            return _tableHandles[hTable].Table.Fields[FieldNo].Key;
        }

        public short FieldType(int hTable, int FieldNo)
        {
            return _tableHandles[hTable].Table.Fields[FieldNo].Value;
        }

        public int AllocRec(int hTable)
        {
            _recordHandles.Add(++_lastHandle, NewRecord(_tableHandles[hTable].Table));
            return _lastHandle;
        }

        public void FreeRec(int hRec)
        {
            _recordHandles.Remove(hRec);
        }

        public void InitRec(int hTable, int hRec)
        {
            _recordHandles[hRec] = NewRecord(_tableHandles[hTable].Table);
        }

        public void AssignField(int hTable, int hRec, int FieldNo, ref object FieldData)
        {
            var value = FieldData is VariantWrapper ? ((VariantWrapper)FieldData).WrappedObject : FieldData;
            _recordHandles[hRec][FieldNo] = ToFieldType(_tableHandles[hTable].Table.Fields[FieldNo].Value, value);
        }

        public object GetFieldData(int hTable, int hRec, int FieldNo)
        {
            return _recordHandles[hRec][FieldNo];
        }

        /// <summary>
        /// Does nothing in this stub, whereas C/FRONT calculates the record's FlowFields.
        /// </summary>
        public void CalcFields(int hTable, int hRec, ref object FieldNoArray)
        {
        }

        /// <summary>
        /// Does nothing in this stub, whereas C/FRONT calculates sums over the filtered records.
        /// </summary>
        public void CalcSums(int hTable, int hRec, ref object FieldNoArray)
        {
        }

        /// <summary>
        /// A filter selects the records whose field equals the value; an empty filter clears it.
        /// </summary>
        public void SetFilter(int hTable, int FieldNo, string FilterStr)
        {
            var view = _tableHandles[hTable];
            // Only an exact value is matched here, whereas C/FRONT reads filter expressions such
            // as ranges with .. or alternatives with |.
            if (string.IsNullOrEmpty(FilterStr))
                view.Filters.Remove(FieldNo);
            else
                view.Filters[FieldNo] = ToFieldType(view.Table.Fields[FieldNo].Value, FilterStr);
        }

        public int RecCount(int hTable)
        {
            return Filtered(_tableHandles[hTable]).Count();
        }

        /// <summary>
        /// Reads the first ("-"), the last ("+") or the same-keyed ("=") record under the filters,
        /// in key order.
        /// </summary>
        public bool FindRec(int hTable, int hRec, string SearchMethod)
        {
            var view = _tableHandles[hTable];
            var records = Filtered(view);
            Dictionary<int, object> found;
            switch (SearchMethod)
            {
                case "-":
                    found = records.FirstOrDefault();
                    break;
                case "+":
                    found = records.LastOrDefault();
                    break;
                case "=":
                    found = records.FirstOrDefault(record => SameKey(view.Table, record, _recordHandles[hRec]));
                    break;
                // C/FRONT also accepts other search methods, such as > and <, but this stub throws
                // for them.
                default:
                    throw new COMException(string.Format("The search method {0} is not supported.", SearchMethod));
            }
            if (found == null)
                return false;
            _recordHandles[hRec] = new Dictionary<int, object>(found);
            return true;
        }

        /// <summary>
        /// Returns false when a record with the same primary key exists.
        /// </summary>
        public bool InsertRec(int hTable, int hRec)
        {
            var table = _tableHandles[hTable].Table;
            var record = _recordHandles[hRec];
            if (table.Records.Any(existing => SameKey(table, existing, record)))
                return false;
            table.Records.Add(new Dictionary<int, object>(record));
            return true;
        }

        public bool ModifyRec(int hTable, int hRec)
        {
            var table = _tableHandles[hTable].Table;
            var record = _recordHandles[hRec];
            int index = table.Records.FindIndex(existing => SameKey(table, existing, record));
            if (index < 0)
                return false;
            table.Records[index] = new Dictionary<int, object>(record);
            return true;
        }

        private static IEnumerable<Dictionary<int, object>> Filtered(TableView view)
        {
            IEnumerable<Dictionary<int, object>> records = view.Table.Records.Where(record => view.Filters.All(filter => Equals(record[filter.Key], filter.Value)));
            var orderedRecords = records.OrderBy(record => record[view.Table.Key[0]]);
            for (int i = 1; i < view.Table.Key.Length; i++)
            {
                int fieldNo = view.Table.Key[i];
                orderedRecords = orderedRecords.ThenBy(record => record[fieldNo]);
            }
            return orderedRecords;
        }

        private static bool SameKey(Table table, Dictionary<int, object> left, Dictionary<int, object> right)
        {
            return table.Key.All(fieldNo => Equals(left[fieldNo], right[fieldNo]));
        }

        private static Dictionary<int, object> NewRecord(Table table)
        {
            return table.Fields.ToDictionary(field => field.Key, field => ToFieldType(field.Value.Value, string.Empty));
        }

        /// <summary>
        /// Converts a value, or its text, to the field's type; empty text is the type's empty value.
        /// </summary>
        private static object ToFieldType(short type, object value)
        {
            var text = value as string;
            var culture = CultureInfo.InvariantCulture;
            switch (type)
            {
                case 0:
                case 8:
                    return Convert.ToString(value, culture);
                case 5:
                    return Convert.ToString(value, culture).ToUpperInvariant();
                case 1:
                case 2:
                    return text == string.Empty ? DateTime.MinValue : Convert.ToDateTime(value, culture);
                case 3:
                    return text == string.Empty ? false : text == "1" || (text != "0" && Convert.ToBoolean(value, culture));
                case 4:
                case 6:
                    return text == string.Empty ? 0 : Convert.ToInt32(value, culture);
                case 7:
                    return text == string.Empty ? 0m : Convert.ToDecimal(value, culture);
                default:
                    throw new COMException(string.Format("The field type {0} is not supported.", type));
            }
        }

        private void Save()
        {
            var root = new XElement("Database");
            foreach (var company in _companies)
            {
                var companyElement = new XElement("Company", new XAttribute("Name", company.Key));
                foreach (var table in company.Value.Values)
                {
                    companyElement.Add(new XElement("Table",
                        new XAttribute("No", table.No), new XAttribute("Name", table.Name), new XAttribute("Key", string.Join(",", table.Key)),
                        table.Fields.Select(field => new XElement("Field", new XAttribute("No", field.Key), new XAttribute("Name", field.Value.Key), new XAttribute("Type", field.Value.Value))),
                        table.Records.Select(record => new XElement("Record", record.Select(value => new XElement("Value", new XAttribute("Field", value.Key), ToText(value.Value)))))));
                }
                root.Add(companyElement);
            }
            new XDocument(root).Save(_databaseFile);
        }

        private static string ToText(object value)
        {
            return value is DateTime ? ((DateTime)value).ToString("s", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
