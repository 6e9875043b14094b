/*
 * Exposes a COM control's dispatch interface to .NET as a class whose members are all extern and
 * each carry a DISPID, so a call is routed by the runtime into the COM object and no managed code
 * runs. Use follows a handle pattern: connect and open a database and company, open a table to get
 * an int table handle, allocate record handles against it, then read, write, search and step
 * through records by passing those ints back in. Decimal values are held behind int handles that
 * AllocBcd returns and the Bcd methods take. Strings cross as BSTRs and untyped values as
 * VARIANTs, several by ref so the COM side can write into the caller's variables. The class holds
 * no fields, so every handle and setting lives in the COM object, and which call orders are valid
 * is decided there.
 */
namespace CFRONTLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with the Guid makes `new CFRONTClass()` create the COM object registered under
    /// that CLSID, so construction throws if it is not registered. ComSourceInterfaces names the
    /// event interface as a null-separated list ending in a double null, the format that attribute
    /// expects. Any new member added here must also be extern and runtime-implemented, because a
    /// ComImport class cannot carry managed method bodies.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(34)))]
    [System.Runtime.InteropServices.GuidAttribute("9F78D5E3-A1B3-11CF-AF9F-00030F8047D7")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("CFRONTLib._DCFRONTEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class CFRONTClass : _DCFRONT, CFRONT, _DCFRONTEvents_Event {
        
        /// <summary>
        /// Boolean property with DISPID 1, read and written through the COM object; nothing is
        /// cached on the managed side, so each get or set is a separate call across the interop
        /// boundary.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern bool HideError {
            // The getter and setter each carry their own MethodImpl attribute because C# does not
            // apply attributes on a property to its accessor methods; removing either one leaves
            // that accessor without a runtime implementation.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Returns an int with no inputs. The DISPIDs jump from 1 to 4 here; late-bound dispatch
        /// goes by these numbers rather than by member order, so each id must stay exactly as
        /// declared or calls reach the wrong member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetVersion();
        
        /// <summary>
        /// Takes no argument naming a server, so it acts on whatever connection the COM object
        /// holds from ConnectServer or ConnectServerAndOpenDatabase; nothing in this class records
        /// whether one exists.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DisconnectServer();
        
        /// <summary>
        /// DatabaseName is marshalled as a BSTR; CacheSize and UseCommitCache pass straight through
        /// with no range check here, so any int, zero or negative included, reaches the COM side
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OpenDatabase([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DatabaseName, int CacheSize, bool UseCommitCache);
        
        /// <summary>
        /// Parameterless and void, so the caller gets no value back to show whether a database was
        /// open.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CloseDatabase();
        
        /// <summary>
        /// Both arguments are marshalled as BSTRs; ConnectServerAndOpenDatabase covers this step
        /// and OpenDatabase in one call with extra authentication inputs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ConnectServer([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ServerName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string NetType);
        
        /// <summary>
        /// Takes a company name and returns one of the same type, so a caller can enumerate by
        /// passing each returned name back in; where the sequence starts and how its end is shown
        /// is decided by the COM object, not here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string NextCompany([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CompanyName);
        
        /// <summary>
        /// CompanyName is marshalled as a BSTR; the call is void, so whether a company is now open
        /// can be read afterwards with the parameterless CompanyName method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OpenCompany([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CompanyName);
        
        /// <summary>
        /// Takes no name, so it closes whatever company the COM object holds open.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CloseCompany();
        
        /// <summary>
        /// Int in and int out, the same shape as NextCompany: feeding each returned table number
        /// back in steps through table numbers, with start and end values set by the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int NextTable(int TableNo);
        
        /// <summary>
        /// Maps a table name to the int table number that OpenTable, OpenTemporaryTable,
        /// DeleteTable and CreateTableBegin take.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int TableNo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TableName);
        
        /// <summary>
        /// Takes a table handle as filled in by OpenTable or OpenTemporaryTable, not a table
        /// number; mixing the two ints is not caught by the type system because both are plain int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CloseTable(int hTable);
        
        /// <summary>
        /// Takes a handle, not a number, so it is not the inverse of TableNo: going from a name
        /// back to a name needs TableNo, then OpenTable, then this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string TableName(int hTable);
        
        /// <summary>
        /// Returns an int that is the kind of value the hRec parameters below take; it is tied to
        /// the table whose handle is passed in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int AllocRec(int hTable);
        
        /// <summary>
        /// Takes only the record handle, with no table handle, and returns nothing; FreeRec is the
        /// counterpart of AllocRec for that handle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FreeRec(int hRec);
        
        /// <summary>
        /// Destination comes before source, after the table handle; swapping the two ints
        /// overwrites the record meant to be read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CopyRec(int hTable, int hDstRec, int hSrcRec);
        
        /// <summary>
        /// Uses the same argument order as CopyRec and reports the comparison as a single bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CmpRec(int hTable, int hDstRec, int hSrcRec);
        
        /// <summary>
        /// SearchMethod is a free-form BSTR passed on without checking; the bool result is the only
        /// outcome returned, so any record data found has to come back through the record behind
        /// hRec.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool FindRec(int hTable, int hRec, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SearchMethod);
        
        /// <summary>
        /// Step and the result are both 16-bit shorts, so a step outside -32768 to 32767 cannot be
        /// expressed from this side; for example 40000 does not fit and must be split into several
        /// calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short NextRec(int hTable, int hRec, short Step);
        
        /// <summary>
        /// InsertRec, DeleteRec and ModifyRec share one shape: table handle and record handle in,
        /// bool out, with the record contents taken from the handle rather than passed here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool InsertRec(int hTable, int hRec);
        
        /// <summary>
        /// Same argument shape as InsertRec; the bool is the only result returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteRec(int hTable, int hRec);
        
        /// <summary>
        /// Writes back through the same pair of handles; the field values must already have been
        /// placed in the record with AssignField or AssignBcdField.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool ModifyRec(int hTable, int hRec);
        
        /// <summary>
        /// Returns a 32-bit int for the table behind the handle, so the count is under whatever
        /// filter or range state the COM object holds for that handle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int RecCount(int hTable);
        
        /// <summary>
        /// Void with a table and record handle, acting on the record in place rather than returning
        /// a new one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitRec(int hTable, int hRec);
        
        /// <summary>
        /// KeyCount and FieldCount return 16-bit shorts, while NextField and FieldNo use int field
        /// numbers, so callers comparing the two should widen the short first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short KeyCount(int hTable);
        
        /// <summary>
        /// Same 16-bit return as KeyCount for the table behind the handle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short FieldCount(int hTable);
        
        /// <summary>
        /// Int field number in and int out, the same iteration shape as NextTable, scoped to one
        /// open table.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int NextField(int hTable, int FieldNo);
        
        /// <summary>
        /// Returns a short, the same type AddTableField takes for FieldType, so a value read here
        /// can be passed straight into a table definition.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short FieldType(int hTable, int FieldNo);
        
        /// <summary>
        /// FieldSize and FieldLen (DISPID 68) have identical signatures but separate DISPIDs, so
        /// they are distinct calls on the COM side; only FieldLen's type is taken by AddTableField.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short FieldSize(int hTable, int FieldNo);
        
        /// <summary>
        /// Maps a field name within one open table to an int field number; it needs a table handle,
        /// unlike TableNo, which works from the name alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FieldNo(int hTable, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FieldName);
        
        /// <summary>
        /// Reverse direction of FieldNo for the same table handle, returning the name as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string FieldName(int hTable, int FieldNo);
        
        /// <summary>
        /// Returns the option string for one field as a BSTR, the same kind of value AddTableField
        /// takes as OptionStr.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string FieldOptionStr(int hTable, int FieldNo);
        
        /// <summary>
        /// Returns a short matching the FieldClass parameter of AddTableField; with FieldName,
        /// FieldType, FieldLen and FieldOptionStr it supplies every argument AddTableField needs to
        /// replay a field definition.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short FieldClass(int hTable, int FieldNo);
        
        /// <summary>
        /// Parameterless and void, acting on state held in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SelectLatestVersion();
        
        /// <summary>
        /// BWT, EWT and AWT take no arguments and return nothing; what they do exists only inside
        /// the COM object, and this class enforces no order between them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BWT();
        
        /// <summary>
        /// Same empty signature as BWT, with DISPID 38.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void EWT();
        
        /// <summary>
        /// Same empty signature as BWT and EWT, with DISPID 39.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AWT();
        
        /// <summary>
        /// Returns a BSTR with no inputs; it shares its name with the UserID parameters of Login
        /// and CryptPassword but takes no argument itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string UserID();
        
        /// <summary>
        /// Parameterless, returning a BSTR from the COM object's current state, unlike OpenCompany,
        /// which takes a name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string CompanyName();
        
        /// <summary>
        /// Returns a 32-bit int with no inputs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int UserCount();
        
        /// <summary>
        /// Both strings are marshalled as BSTRs and the outcome comes back as a bool only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Login([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PassWord);
        
        /// <summary>
        /// Wait is a plain bool passed through; the call is void, so the outcome is not returned
        /// here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LockTable(int hTable, bool Wait);
        
        /// <summary>
        /// Sets a filter string on one field of an open table; GetFilter (DISPID 50) takes the same
        /// table and field pair and returns a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetFilter(int hTable, int FieldNo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilterStr);
        
        /// <summary>
        /// Returns a 32-bit int with no inputs; the void members in this class give no result of
        /// their own, so this call is a way to query the COM object afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int LastError();
        
        /// <summary>
        /// Has two outputs: the bool return and the string written through the ref BSTR. C#
        /// requires the variable to be assigned before the call, and the value it holds afterwards
        /// is whatever the COM side placed there.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetDatabaseName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string DatabaseName);
        
        /// <summary>
        /// The table handle comes back through the ref int, not the return value, which is a bool.
        /// C# requires the variable to be assigned before the call; the int left in it is what the
        /// hTable parameters take.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OpenTable(ref int hTableRef, int TableNo);
        
        /// <summary>
        /// ObjectNo is a plain int passed through; the call is void.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CheckLicenseFile(int ObjectNo);
        
        /// <summary>
        /// Reads back as a BSTR the filter for the table and field pair that SetFilter writes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetFilter(int hTable, int FieldNo);
        
        /// <summary>
        /// MinValue and MaxValue cross as VARIANTs by ref, so the caller must pass assignable
        /// object variables, not literals, and may find them changed after the call. A boxed value
        /// such as (object)10 becomes a VARIANT holding an integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRange(int hTable, int FieldNo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object MinValue, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object MaxValue);
        
        /// <summary>
        /// Returns a VARIANT as object, so the caller must test or cast its runtime type. The same
        /// object can be handed back by ref as the Key argument of SetCurrentKey, KeySumFields or
        /// NextKey.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetCurrentKey(int hTable);
        
        /// <summary>
        /// Key goes by ref as a VARIANT, so the caller's variable may be rewritten; the result is a
        /// separate VARIANT returned as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object KeySumFields(int hTable, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Key);
        
        /// <summary>
        /// Takes the Key VARIANT by ref and returns a bool; a Key taken from GetCurrentKey or
        /// NextKey has the shape the COM side produced.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetCurrentKey(int hTable, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Key);
        
        /// <summary>
        /// Key in by ref and a key out as object, the same iteration shape as NextTable and
        /// NextField: feeding each result back as Key steps through the table's keys.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object NextKey(int hTable, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Key);
        
        /// <summary>
        /// Returns the field value as a VARIANT boxed in object; its runtime type comes from the
        /// COM side, so callers cast per field, with FieldType available to decide how.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetFieldData(int hTable, int hRec, int FieldNo);
        
        /// <summary>
        /// FieldData goes by ref as a VARIANT, so a variable is needed. The record is changed only
        /// in the handle; InsertRec or ModifyRec is the step that writes it to the table.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AssignField(int hTable, int hRec, int FieldNo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object FieldData);
        
        /// <summary>
        /// Same inputs as GetFieldData but returns a BSTR, so it can be used when the VARIANT type
        /// of a field is not known in advance.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string FieldToStr(int hTable, int hRec, int FieldNo);
        
        /// <summary>
        /// Takes the same table and field pair as SetRange but returns one VARIANT, while SetRange
        /// takes two; how both bounds are packed into it is up to the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetRange(int hTable, int FieldNo);
        
        /// <summary>
        /// FieldNoArray is a VARIANT by ref; the FieldNoArray method (DISPID 69) returns an object
        /// of that same type from field names, so its result can be passed in here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CalcFields(int hTable, int hRec, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object FieldNoArray);
        
        /// <summary>
        /// Same argument shape as CalcFields, including the by-ref VARIANT of field numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CalcSums(int hTable, int hRec, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object FieldNoArray);
        
        /// <summary>
        /// The four Allow members are parameterless and void, so each one changes state in the COM
        /// object for later calls rather than acting on a handle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AllowTableNotFound();
        
        /// <summary>
        /// Same empty signature as AllowTableNotFound, with DISPID 63.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AllowRecordNotFound();
        
        /// <summary>
        /// Same empty signature as AllowTableNotFound, with DISPID 64.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AllowRecordExists();
        
        /// <summary>
        /// Same empty signature as AllowTableNotFound, with DISPID 65.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AllowKeyNotFound();
        
        /// <summary>
        /// Parameterless and void, so it acts on everything the COM object holds rather than on one
        /// handle. Table, record or BCD ints kept by the caller are not cleared on the managed
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReleaseAllObjects();
        
        /// <summary>
        /// Same signature as OpenTable: the handle comes back through the ref int, which must be
        /// assigned before the call, and the bool reports the outcome.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool OpenTemporaryTable(ref int hTableRef, int TableNo);
        
        /// <summary>
        /// Returns a short, the same type as the FieldLen parameter of AddTableField.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern short FieldLen(int hTable, int FieldNo);
        
        /// <summary>
        /// FieldNameArray goes by ref as a VARIANT and a VARIANT comes back, so names map to
        /// numbers in one call instead of one FieldNo call per field.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object FieldNoArray(int hTable, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object FieldNameArray);
        
        /// <summary>
        /// Field numbers go by ref as a VARIANT and the values come back in one VARIANT, the
        /// batched form of GetFieldData for a single record.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetFieldDataArray(int hTable, int hRec, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object FieldNoArray);
        
        /// <summary>
        /// Key and SumKey both go as VARIANTs by ref; hCreateTable is the handle written by
        /// CreateTableBegin.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddKey(int hCreateTable, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Key, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object SumKey);
        
        /// <summary>
        /// Returns a bool for the definition behind hCreateTable, which is filled in by
        /// CreateTableBegin and built up with AddTableField and AddKey.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CreateTable(int hCreateTable);
        
        /// <summary>
        /// Void, taking the same hCreateTable int as CreateTable and the Add methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CreateTableEnd(int hCreateTable);
        
        /// <summary>
        /// Takes a table number, as TableNo returns, not a table handle, unlike CloseTable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool DeleteTable(int TableNo);
        
        /// <summary>
        /// Adds one field to the definition behind hCreateTable. FieldType, FieldLen and FieldClass
        /// are shorts, matching what FieldType, FieldLen and FieldClass return, so field
        /// definitions read from an open table can be passed in unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTableField(int hCreateTable, int FieldNo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FieldName, short FieldType, short FieldLen, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string OptionStr, short FieldClass);
        
        /// <summary>
        /// CreateTableBegin is the only member that writes an hCreateTable value, via the ref int,
        /// which must be assigned before the call. AddTableField, AddKey, CreateTable and
        /// CreateTableEnd take that value afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CreateTableBegin(ref int hCreateTableRef, int TableNo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TableName, bool DataPerCompany);
        
        /// <summary>
        /// Path is marshalled as a BSTR; the call is void and returns no result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetNavisionPath([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        /// <summary>
        /// FileName is marshalled as a BSTR; CheckLicenseFile takes an object number instead of a
        /// file name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadLicenseFile([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Takes only a table handle and no record handle, unlike DeleteRec, so it acts on the
        /// table as the handle's current state defines it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteRecs(int hTable);
        
        /// <summary>
        /// Both inputs and the result cross as BSTRs; the result is a string, the same type Login
        /// takes for PassWord.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string CryptPassword([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PassWord);
        
        /// <summary>
        /// Returns an int that the hBcd parameters below take; FreeBcd (DISPID 82) is the call that
        /// takes it back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int AllocBcd();
        
        /// <summary>
        /// Takes the int from AllocBcd; the int itself stays in the caller's variable after the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FreeBcd(int hBcd);
        
        /// <summary>
        /// Copies from the BCD behind hBcd into a field of the record behind hRec; InsertRec or
        /// ModifyRec is still needed to write the record to the table.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AssignBcdField(int hTable, int hRec, int FieldNo, int hBcd);
        
        /// <summary>
        /// Void, so the value read from the field can only reach the caller through the object
        /// behind hBcd, read afterwards with BcdToStr, BcdToLong or BcdToDouble.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetBcdFieldData(int hTable, int hRec, int FieldNo, int hBcd);
        
        /// <summary>
        /// Returns the BCD value as a BSTR; paired with StrToBcd for a round trip through text.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string BcdToStr(int hBcd);
        
        /// <summary>
        /// The string is the first argument and the target handle the second, the reverse of
        /// BcdToStr's single handle input.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StrToBcd([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Number, int hBcd);
        
        /// <summary>
        /// The result is a 32-bit C# int, so a value outside -2147483648 to 2147483647 cannot come
        /// back through this call; BcdToStr keeps the full value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int BcdToLong(int hBcd);
        
        /// <summary>
        /// Number is a 32-bit int; larger values have to go in through StrToBcd or DoubleToBcd.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LongToBcd(int Number, int hBcd);
        
        /// <summary>
        /// Returns a double, which holds about 15 to 17 significant digits, so BcdToStr is the way
        /// to get the exact digits.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double BcdToDouble(int hBcd);
        
        /// <summary>
        /// Converting from double passes its binary value in; for example 0.1 as a double is not
        /// exactly one tenth, so StrToBcd with "0.1" is the exact route.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DoubleToBcd(double Number, int hBcd);
        
        /// <summary>
        /// BcdIsZero, BcdIsPositive and BcdIsNegative each take one handle and return a bool
        /// without changing the value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool BcdIsZero(int hBcd);
        
        /// <summary>
        /// Same shape as BcdIsZero, with DISPID 92.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool BcdIsPositive(int hBcd);
        
        /// <summary>
        /// Same shape as BcdIsZero, with DISPID 93.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool BcdIsNegative(int hBcd);
        
        /// <summary>
        /// The destination handle comes first, then the source, and an int is returned besides;
        /// BcdSub, BcdMul and BcdDiv use the same order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int BcdAdd(int hDstBcd, int hSrcBcd);
        
        /// <summary>
        /// Same argument order as BcdAdd: destination, then source.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int BcdSub(int hDstBcd, int hSrcBcd);
        
        /// <summary>
        /// Same argument order as BcdAdd: destination, then source.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int BcdMul(int hDstBcd, int hSrcBcd);
        
        /// <summary>
        /// Same argument order as BcdAdd: destination, then source.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int BcdDiv(int hDstBcd, int hSrcBcd);
        
        /// <summary>
        /// Takes one handle and returns nothing, so the result can only land in the BCD behind that
        /// handle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BcdAbs(int hBcd);
        
        /// <summary>
        /// Single handle and void, like BcdAbs, so the value behind hBcd is changed where it is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BcdNeg(int hBcd);
        
        /// <summary>
        /// Takes the destination first and the power as a second BCD handle, not an int, so the
        /// exponent must be put in a BCD first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int BcdPower(int hDstBcd, int hPowerBcd);
        
        /// <summary>
        /// Returns an int for one handle, unlike the three bool predicates above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int BcdSgn(int hBcd);
        
        /// <summary>
        /// Takes left then right handles and returns an int; the order of the two arguments matters
        /// when reading the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int BcdCmp(int hLeftBcd, int hRightBcd);
        
        /// <summary>
        /// Cnt is a plain int passed through with no range check here; BcdRound takes the same pair
        /// of arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BcdTrunc(int hBcd, int Cnt);
        
        /// <summary>
        /// Same arguments as BcdTrunc, acting in place on the value behind hBcd.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BcdRound(int hBcd, int Cnt);
        
        /// <summary>
        /// BcdSetMin and BcdSetMax take one handle and return nothing, so they overwrite the value
        /// behind it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BcdSetMin(int hBcd);
        
        /// <summary>
        /// Same single-handle, void shape as BcdSetMin.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void BcdSetMax(int hBcd);
        
        /// <summary>
        /// Combines connecting and opening a database in one call. All the string arguments are
        /// BSTRs and CacheSize, UseCommitCache and NTAuthentication pass through unchanged, so the
        /// order of the nine arguments must be kept exactly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ConnectServerAndOpenDatabase([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DriverName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ServerName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string NetType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DatabaseName, int CacheSize, bool UseCommitCache, bool NTAuthentication, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UserID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PassWord);
        
        /// <summary>
        /// CodeUnitID is a plain int passed through; the call is void.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UseCodeUnitsPermissions(int CodeUnitID);
        
        /// <summary>
        /// The only negative DISPID in this class. COM reserves negative ids for standard members,
        /// so this one stands apart from the run from 1 to 108 and must keep its value for callers
        /// to find it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
    }
}
