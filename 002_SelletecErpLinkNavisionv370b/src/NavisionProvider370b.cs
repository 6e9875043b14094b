/*
 * Puts the provider operations for this version onto one CFRONTLib object, which each provider
 * instance creates once. Table handles from OpenTable and record handles from AllocRecord are
 * plain ints that later calls such as FindRecord, GetFieldData and FreeRecord take back unchanged.
 * Open connects, opens the database and then opens the company named in the settings. Close shuts
 * the company and then the database. Values and field-number arrays passed by reference are
 * wrapped in VariantWrapper so they are marshalled as variant references.
 */
using System.Runtime.InteropServices;



namespace Selletec.ErpLink.Navision.v370b

{
    public class NavisionProvider370b : NavisionProvider

    {

        /// <summary>
        /// One object per provider, created in the constructor and used by every call, so the state
        /// that Open sets up is what later calls act on.
        /// </summary>
        private readonly CFRONTLib.CFRONTClass _service;



        public NavisionProvider370b(NavisionConnectionSettings settings)

            : base(settings)

        {

            _service = new CFRONTLib.CFRONTClass();

        }



        public override void AllowRecordNotFound()

        {

            _service.AllowRecordNotFound();

        }



        public override void Open()

        {

            // If this connect-and-open call throws, the exception leaves directly, without the
            // cleanup below.
            _service.ConnectServerAndOpenDatabase(Settings.DriverType, Settings.ServerName, Settings.NetType, Settings.DatabaseName, Settings.CacheSize, Settings.UseCommitCache, Settings.UseWindowsAuthentication, Settings.User, Settings.Password);

            // If opening the company or setting HideError fails, the database opened above is
            // closed and the exception is rethrown with its original stack.
            try

            {

                _service.OpenCompany(Settings.CompanyName);

                _service.HideError = true;

            }

            catch

            {

                _service.CloseDatabase();

                throw;

            }

        }



        public override void Close()

        {

            // Closes the company before the database, the reverse of the order Open used.
            _service.CloseCompany();

            _service.CloseDatabase();

        }



        public override void BeginWriteTransaction()

        {

            _service.BWT();

        }



        public override void AbortWriteTransaction()

        {

            _service.AWT();

        }



        public override void EndWriteTransaction()

        {

            _service.EWT();

        }



        public override int OpenTable(int tableNo)

        {

            // The handle comes back through the ref argument, not a return value; 0 is only its
            // value before the call.
            int tableHandle = 0;

            _service.OpenTable(ref tableHandle, tableNo);

            return tableHandle;

        }



        public override void CloseTable(int tableHandle)

        {

            _service.CloseTable(tableHandle);

        }



        public override int NextTable(int tableNo)

        {

            return _service.NextTable(tableNo);

        }



        public override string TableName(int tableHandle)

        {

            return _service.TableName(tableHandle);

        }



        public override int[] GetCurrentKey(int tableHandle)

        {

            // The key arrives as an object, and the cast throws InvalidCastException if it is not
            // an int array.
            return (int[])_service.GetCurrentKey(tableHandle);

        }



        public override int NextField(int tableHandle, int fieldNo)

        {

            return _service.NextField(tableHandle, fieldNo);

        }



        public override string FieldName(int tableHandle, int fieldNo)

        {

            return _service.FieldName(tableHandle, fieldNo);

        }



        public override int FieldType(int tableHandle, int fieldNo)

        {

            return _service.FieldType(tableHandle, fieldNo);

        }



        public override void SetFieldData(int tableHandle, int recordHandle, NavisionField field, object value)

        {

            // VariantWrapper makes the interop marshaller pass the value as a reference to a
            // variant, which is what AssignField's by-ref parameter receives.
            object wrappedValue = new VariantWrapper(value);

            _service.AssignField(tableHandle, recordHandle, field.Number, ref wrappedValue);

        }



        public override void CalcFields(int tableHandle, int recordHandle, int[] fieldNoArray)

        {

            // Wrapped as in SetFieldData so the field-number array reaches CalcFields as a variant
            // reference.
            object wrappedFields = new VariantWrapper(fieldNoArray);

            _service.CalcFields(tableHandle, recordHandle, ref wrappedFields);

        }



        public override void CalcSums(int tableHandle, int recordHandle, int[] fieldNoArray)

        {

            object wrappedFields = new VariantWrapper(fieldNoArray);

            _service.CalcSums(tableHandle, recordHandle, ref wrappedFields);

        }



        public override object GetFieldData(int tableHandle, int recordHandle, int fieldNo)

        {

            // Returns the service's raw object with no conversion, so callers handle its runtime
            // type.
            return _service.GetFieldData(tableHandle, recordHandle, fieldNo);

        }



        public override int AllocRecord(int tableHandle)

        {

            // The handle returned here is passed back with the same tableHandle to the record
            // calls, while FreeRecord takes it alone.
            return _service.AllocRec(tableHandle);

        }



        public override bool FindRecord(int tableHandle, int recordHandle, string searchMethod)

        {

            return _service.FindRec(tableHandle, recordHandle, searchMethod);

        }



        public override void FreeRecord(int recordHandle)

        {

            _service.FreeRec(recordHandle);

        }



        public override void InitRecord(int tableHandle, int recordHandle)

        {

            _service.InitRec(tableHandle, recordHandle);

        }



        public override bool InsertRecord(int tableHandle, int recordHandle)

        {

            return _service.InsertRec(tableHandle, recordHandle);

        }



        public override bool ModifyRecord(int tableHandle, int recordHandle)

        {

            return _service.ModifyRec(tableHandle, recordHandle);

        }



        public override void SetFilter(int tableHandle, NavisionField field, string value)

        {

            _service.SetFilter(tableHandle, field.Number, value);

        }



        public override int RecCount(int tableHandle)

        {

            return _service.RecCount(tableHandle);

        }

    }

}
