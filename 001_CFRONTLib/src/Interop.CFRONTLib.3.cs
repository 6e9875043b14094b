/*
 * Declares _DCFRONT, a managed view of a COM interface that the runtime treats as dispatch-only
 * (InterfaceType 2 is InterfaceIsIDispatch), so each call is sent through IDispatch by the DispId
 * on its member rather than by vtable position. No member has a managed body; ComImport with the
 * Guid ties the type to an existing COM interface, and the runtime forwards each call to the
 * object behind it. Calls are chained through plain int handles: OpenTable, OpenTemporaryTable and
 * CreateTableBegin hand a handle back through a ref parameter, AllocRec and AllocBcd return one,
 * and most other members take those handles as arguments. Strings cross as BSTRs and every object
 * parameter or result as a VARIANT, which is how keys, ranges and arrays travel. The declaration
 * keeps no state and enforces no call order.
 */
namespace CFRONTLib
{
    /// <summary>
    /// An interface for CFRONTLib
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9F78D5E1-A1B3-11CF-AF9F-00030F8047D7")]
    [System.Runtime.InteropServices.TypeLibType(((short)(4112)))]
    [System.Runtime.InteropServices.InterfaceType(((short)(2)))]
    public interface _DCFRONT
    {
        /// <summary>
        /// HideError is a read-write property on DispId 1; IDispatch tells a get from a set by the
        /// invoke flags, not by a separate id, so both accessors share this one DispId. The bool
        /// crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        bool HideError
        {
            // Neither accessor has a managed body: InternalCall leaves the runtime to supply one
            // that dispatches to the COM object, and PreserveSig asks it to keep the declared
            // signature rather than rewrite it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // A value set here lives only in the COM object; the interface has no field, so
            // reading it back is always another dispatch call.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Because dispatch is by id, renaming a member here changes nothing at run time, while
        /// changing a DispId sends the call to whatever the server has under that id. GetVersion
        /// hands back the server's int as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        int GetVersion();
        /// <summary>
        /// Takes no arguments, so any connection it ends is one the COM object tracks itself, not
        /// one the caller names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void DisconnectServer();
        /// <summary>
        /// Nothing checks the arguments before dispatch: any int reaches the server as CacheSize,
        /// including zero or a negative value, and DatabaseName goes as a BSTR built from the
        /// managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void OpenDatabase(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string DatabaseName, 
            int CacheSize, 
            bool UseCommitCache);
        /// <summary>
        /// Like DisconnectServer it takes nothing, so it can act only on state held inside the COM
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void CloseDatabase();
        /// <summary>
        /// Both strings are passed positionally, ServerName first and NetType second; swapping two
        /// string arguments compiles and still reaches the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void ConnectServer(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string ServerName, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string NetType);
        
        /// <summary>
        /// The argument and the result are both names, which lets a caller pass each result back in
        /// as the next argument to walk a sequence; how the server marks the start and end of that
        /// sequence is not defined by this signature.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        string NextCompany(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string CompanyName);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        void OpenCompany(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string CompanyName);
        /// <summary>
        /// CloseCompany takes no name, so the interface gives no way to close one company while
        /// naming another.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        void CloseCompany();
        /// <summary>
        /// NextTable maps an int to an int the way NextCompany maps a name to a name: feed each
        /// result back in to step through table numbers. These are table numbers, the kind TableNo
        /// returns and OpenTable takes, not table handles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        int NextTable(int TableNo);
        /// <summary>
        /// Turns a name into a table number; that number is what OpenTable, OpenTemporaryTable and
        /// DeleteTable expect, while CloseTable and the record members expect the handle OpenTable
        /// hands back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        int TableNo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TableName);
        /// <summary>
        /// Table numbers and table handles are both plain int, so passing a number here where a
        /// handle is expected compiles without complaint; keep the two in separately named
        /// variables.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        void CloseTable(int hTable);
        
        /// <summary>
        /// Takes a handle, not a number, so it is not the inverse of TableNo: TableNo goes from
        /// name to number, TableName from handle to name.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        string TableName(int hTable);
        
        /// <summary>
        /// Returns an int that the record members take as hRec; every one of them but FreeRec also
        /// takes a table handle, so keep each record handle beside the table handle passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        int AllocRec(int hTable);
        /// <summary>
        /// FreeRec is the only record member that takes a record handle without a table handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        void FreeRec(int hRec);
        /// <summary>
        /// Parameter order is table, destination, source; the two record handles are both int, so
        /// swapping them compiles and reverses the roles named here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        void CopyRec(int hTable, int hDstRec, int hSrcRec);
        /// <summary>
        /// Uses the same table, destination, source order as CopyRec and reports its outcome as a
        /// bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        bool CmpRec(int hTable, int hDstRec, int hSrcRec);
        /// <summary>
        /// SearchMethod is a free-form string sent as a BSTR; nothing here restricts its content,
        /// so its accepted values are decided by the server. The bool result is the only outcome in
        /// the signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        bool FindRec(
            int hTable, 
            int hRec, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string SearchMethod);
        
        /// <summary>
        /// Step and the result are 16-bit shorts, so a step must fit in -32768 to 32767. Casting a
        /// larger int in C#'s default unchecked context wraps silently: (short)40000 becomes
        /// -25536, which flips the sign of the step sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        short NextRec(int hTable, int hRec, short Step);
        /// <summary>
        /// InsertRec, DeleteRec and ModifyRec each take a table and record handle and answer with a
        /// bool; ignoring that value discards the only outcome their signatures carry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        bool InsertRec(int hTable, int hRec);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        bool DeleteRec(int hTable, int hRec);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        bool ModifyRec(int hTable, int hRec);
        /// <summary>
        /// The count arrives by value as a 32-bit int, so it reflects one dispatch call and is not
        /// kept up to date afterward.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        int RecCount(int hTable);
        /// <summary>
        /// Takes the same table and record pair as InsertRec and returns nothing, so whatever it
        /// changes is held behind the record handle, not returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(26)]
        void InitRec(int hTable, int hRec);
        /// <summary>
        /// KeyCount and FieldCount come back as short, unlike RecCount's int; C# promotes short
        /// operands to int for arithmetic, so wrapping only happens when a result is stored back
        /// into a short.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(27)]
        short KeyCount(int hTable);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(28)]
        short FieldCount(int hTable);
        /// <summary>
        /// Works like NextTable but within one table: pass a field number, get the next one back.
        /// Field numbers are int here while FieldCount is short, so a loop bounded by FieldCount
        /// mixes the two widths.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(29)]
        int NextField(int hTable, int FieldNo);
        /// <summary>
        /// FieldType, FieldSize and FieldLen each return a short for one field; they are separate
        /// dispatch calls, so reading all three costs three round trips to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        short FieldType(int hTable, int FieldNo);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(31)]
        short FieldSize(int hTable, int FieldNo);
        /// <summary>
        /// Maps a field name to the int field number that every field-level member expects;
        /// FieldName goes the other way for a given table handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        int FieldNo(int hTable, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FieldName);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        string FieldName(int hTable, int FieldNo);
        
        /// <summary>
        /// Returns the field's option text as a managed string converted from a BSTR; it has the
        /// same type as the OptionStr parameter of AddTableField.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        string FieldOptionStr(int hTable, int FieldNo);
        /// <summary>
        /// FieldType, FieldLen and FieldClass return short, the same type AddTableField takes for
        /// those parameters, so values read from one table type-check as arguments for a new table
        /// definition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        short FieldClass(int hTable, int FieldNo);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        void SelectLatestVersion();
        /// <summary>
        /// BWT, EWT and AWT are argument-less void members on DispIds 37 to 39; their signatures
        /// carry no result, so nothing in this interface reports what they did.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(37)]
        void BWT();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(38)]
        void EWT();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(39)]
        void AWT();
        
        /// <summary>
        /// UserID, CompanyName and UserCount are declared as methods, not properties, even though
        /// they take no arguments, so each read is a dispatch method call under its own DispId.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(40)]
        string UserID();
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(41)]
        string CompanyName();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(42)]
        int UserCount();
        /// <summary>
        /// Login takes the same two string parameters as CryptPassword and reports its outcome only
        /// as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(43)]
        bool Login(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string UserID, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string PassWord);
        
        /// <summary>
        /// Wait is sent as a VARIANT_BOOL; the call returns nothing, so the outcome of the lock is
        /// not in its signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(44)]
        void LockTable(int hTable, bool Wait);
        /// <summary>
        /// SetFilter and GetFilter are keyed by the same table handle and field number pair;
        /// FilterStr is sent as a BSTR with no checks on this side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(45)]
        void SetFilter(
            int hTable, 
            int FieldNo, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FilterStr);
        
        /// <summary>
        /// Takes no arguments, so it can only report state the COM object keeps between calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(46)]
        int LastError();
        
        /// <summary>
        /// The name comes back through the ref string, not the return value: the caller passes a
        /// string variable, whatever it holds is sent in as a BSTR, and after the call the variable
        /// holds what the server left there. The bool is a separate outcome.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(47)]
        bool GetDatabaseName(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            ref string DatabaseName);
        
        /// <summary>
        /// The table handle comes back through hTableRef while the bool reports the outcome; the
        /// declaration does not say what hTableRef holds when the result is false, so read it only
        /// after checking the bool. TableNo is a table number, as from TableNo or NextTable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(48)]
        bool OpenTable(ref int hTableRef, int TableNo);
        /// <summary>
        /// Takes an int object number and returns nothing, so its outcome cannot be read from the
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(49)]
        void CheckLicenseFile(int ObjectNo);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(50)]
        string GetFilter(int hTable, int FieldNo);
        
        /// <summary>
        /// MinValue and MaxValue are VARIANTs passed by reference, so C# requires variables
        /// declared exactly as object: object min = 10; works, while passing ref on an int variable
        /// does not compile. Because they are ref, the server may change what those variables hold.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(51)]
        void SetRange(
            int hTable, 
            int FieldNo, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object MinValue, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object MaxValue);
        
        /// <summary>
        /// The current key comes back as a VARIANT converted to object; its concrete runtime type,
        /// such as an array, depends on what the server puts in the VARIANT.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(52)]
        object GetCurrentKey(int hTable);
        
        /// <summary>
        /// Takes a key as a ref VARIANT and returns another VARIANT; the Key variable may be
        /// changed by the call because it is passed by reference.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(53)]
        object KeySumFields(int hTable, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object Key);
        
        /// <summary>
        /// Takes a key in the same VARIANT form that GetCurrentKey and NextKey return, so a value
        /// from either can be passed back once stored in an object variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(54)]
        bool SetCurrentKey(int hTable, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object Key);
        
        /// <summary>
        /// Follows the NextTable pattern for keys: pass a key, receive the next one as the result,
        /// and pass that back in to continue.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(55)]
        object NextKey(
            int hTable, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object Key);
        
        /// <summary>
        /// Returns one field as a VARIANT; the caller unboxes the object to the runtime type the
        /// marshaller chose, and a cast to the wrong type throws InvalidCastException.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(56)]
        object GetFieldData(int hTable, int hRec, int FieldNo);
        
        /// <summary>
        /// The value must sit in an object variable; the marshaller builds the VARIANT from the
        /// boxed value's runtime type, e.g. a boxed int goes as a 32-bit integer VARIANT and a
        /// string as a BSTR VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(57)]
        void AssignField(
            int hTable, 
            int hRec, 
            int FieldNo, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object FieldData);
        
        /// <summary>
        /// Returns the same field as text instead of a VARIANT, which avoids unboxing when only a
        /// display string is needed.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(58)]
        string FieldToStr(int hTable, int hRec, int FieldNo);
        
        /// <summary>
        /// Returns one VARIANT for a field, while SetRange takes the minimum and maximum as two
        /// separate VARIANTs, so the returned value does not have the shape of SetRange's
        /// arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(59)]
        object GetRange(int hTable, int FieldNo);
        /// <summary>
        /// FieldNoArray travels inside a VARIANT: a managed int array boxed in an object variable
        /// is marshalled as a SAFEARRAY, which is how a list of field numbers reaches the server in
        /// one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(60)]
        void CalcFields(
            int hTable, 
            int hRec, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object FieldNoArray);
        
        /// <summary>
        /// CalcSums has exactly the signature of CalcFields and differs only by DispId, so calling
        /// one for the other compiles and dispatches to the other member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(61)]
        void CalcSums(
            int hTable, 
            int hRec, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object FieldNoArray);
        
        /// <summary>
        /// AllowTableNotFound, AllowRecordNotFound, AllowRecordExists and AllowKeyNotFound take no
        /// arguments and return nothing; each is its own dispatch call on DispIds 62 to 65.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(62)]
        void AllowTableNotFound();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(63)]
        void AllowRecordNotFound();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(64)]
        void AllowRecordExists();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(65)]
        void AllowKeyNotFound();
        /// <summary>
        /// Takes nothing, so it cannot name which handles it releases, and code that still holds
        /// int handles afterward gets no signal from this interface about them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(66)]
        void ReleaseAllObjects();
        /// <summary>
        /// Same shape as OpenTable: table number in, handle out through hTableRef, bool for the
        /// outcome.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(67)]
        bool OpenTemporaryTable(ref int hTableRef, int TableNo);
        /// <summary>
        /// FieldLen and FieldSize are distinct members on DispIds 68 and 31; AddTableField's length
        /// parameter is named FieldLen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(68)]
        short FieldLen(int hTable, int FieldNo);
        
        /// <summary>
        /// Turns an array of field names into an array of field numbers, both carried as VARIANTs;
        /// the result is an object, so it can be stored and passed by ref as FieldNoArray to
        /// CalcFields, CalcSums or GetFieldDataArray with no conversion in C#.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(69)]
        object FieldNoArray(
            int hTable, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object FieldNameArray);
        
        /// <summary>
        /// Reads several fields in one dispatch call instead of one GetFieldData call per field;
        /// the element types of the returned VARIANT come from the server.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(70)]
        object GetFieldDataArray(
            int hTable, 
            int hRec, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object FieldNoArray);
        /// <summary>
        /// Key and SumKey are both ref VARIANTs, so one call carries a key together with its sum
        /// fields; hCreateTable is the handle from CreateTableBegin.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(71)]
        void AddKey(
            int hCreateTable, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object Key, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object SumKey);
        
        /// <summary>
        /// Takes the create-table handle and reports the outcome as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(72)]
        bool CreateTable(int hCreateTable);
        /// <summary>
        /// Takes the same create-table handle as CreateTable and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(73)]
        void CreateTableEnd(int hCreateTable);
        /// <summary>
        /// Takes a table number, the kind TableNo returns, not a table handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(74)]
        bool DeleteTable(int TableNo);
        /// <summary>
        /// All seven arguments go positionally; FieldType, FieldLen and FieldClass are all short,
        /// so a mix-up among them compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(75)]
        void AddTableField(
            int hCreateTable, 
            int FieldNo, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FieldName, 
            short FieldType, 
            short FieldLen, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string OptionStr, 
            short FieldClass);
        
        /// <summary>
        /// CreateTableBegin is the only member that produces an hCreateTable value, returned
        /// through hCreateTableRef; AddTableField, AddKey, CreateTable and CreateTableEnd all take
        /// it. DataPerCompany goes as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(76)]
        void CreateTableBegin(
            ref int hCreateTableRef, 
            int TableNo, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string TableName, 
            bool DataPerCompany);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(77)]
        void SetNavisionPath(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string Path);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(78)]
        void LoadLicenseFile(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string FileName);
        /// <summary>
        /// DeleteRecs takes only a table handle, unlike DeleteRec, which also takes a record
        /// handle; the names differ by one letter, so check which one a call uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(79)]
        void DeleteRecs(int hTable);
        
        /// <summary>
        /// Takes the same UserID and PassWord pair as Login and returns a string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(80)]
        string CryptPassword(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string UserID, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string PassWord);
        
        /// <summary>
        /// Takes nothing and returns the int that the other Bcd members take as hBcd, hDstBcd,
        /// hSrcBcd and the like.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(81)]
        int AllocBcd();
        /// <summary>
        /// BCD handles are allocated without a table, and freeing one likewise takes no table
        /// handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(82)]
        void FreeBcd(int hBcd);
        /// <summary>
        /// AssignBcdField and GetBcdFieldData share one signature with the BCD handle last; both
        /// return void, so the handle is the only carrier of the value in either direction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(83)]
        void AssignBcdField(int hTable, int hRec, int FieldNo, int hBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(84)]
        void GetBcdFieldData(int hTable, int hRec, int FieldNo, int hBcd);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(85)]
        string BcdToStr(int hBcd);
        /// <summary>
        /// Puts the target handle last, after the input, matching LongToBcd and DoubleToBcd.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(86)]
        void StrToBcd([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Number, int hBcd);
        /// <summary>
        /// Returns a C# int, which is 32-bit with range -2147483648 to 2147483647, whatever the
        /// member name says.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(87)]
        int BcdToLong(int hBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(88)]
        void LongToBcd(int Number, int hBcd);
        /// <summary>
        /// A double holds about 15 to 17 significant decimal digits and cannot represent many
        /// decimal fractions exactly, so a value sent through BcdToDouble and then DoubleToBcd may
        /// come back different; 0.1, for example, has no exact double value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(89)]
        double BcdToDouble(int hBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(90)]
        void DoubleToBcd(double Number, int hBcd);
        /// <summary>
        /// BcdIsZero, BcdIsPositive and BcdIsNegative each answer with a bool for one handle;
        /// classifying a value with all three costs three round trips, while BcdSgn answers in one
        /// int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(91)]
        bool BcdIsZero(int hBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(92)]
        bool BcdIsPositive(int hBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(93)]
        bool BcdIsNegative(int hBcd);
        /// <summary>
        /// The arithmetic members take a destination handle then a source handle and return an int;
        /// both are plain int, so swapping them compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(94)]
        int BcdAdd(int hDstBcd, int hSrcBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(95)]
        int BcdSub(int hDstBcd, int hSrcBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(96)]
        int BcdMul(int hDstBcd, int hSrcBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(97)]
        int BcdDiv(int hDstBcd, int hSrcBcd);
        /// <summary>
        /// BcdAbs and BcdNeg take one handle and return nothing, so any change can only be seen
        /// through that handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(98)]
        void BcdAbs(int hBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(99)]
        void BcdNeg(int hBcd);
        /// <summary>
        /// The exponent is passed as a BCD handle too, not as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(100)]
        int BcdPower(int hDstBcd, int hPowerBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(101)]
        int BcdSgn(int hBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(102)]
        int BcdCmp(int hLeftBcd, int hRightBcd);
        /// <summary>
        /// BcdTrunc and BcdRound take a handle and an int Cnt and return nothing, so any result can
        /// only be seen through hBcd afterward.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(103)]
        void BcdTrunc(int hBcd, int Cnt);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(104)]
        void BcdRound(int hBcd, int Cnt);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(105)]
        void BcdSetMin(int hBcd);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(106)]
        void BcdSetMax(int hBcd);
        /// <summary>
        /// Combines in one call the inputs of ConnectServer, OpenDatabase and Login plus DriverName
        /// and NTAuthentication; its nine arguments go positionally and six of them are strings, so
        /// C# named arguments guard against a silent swap.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(107)]
        void ConnectServerAndOpenDatabase(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string DriverName, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string ServerName, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string NetType, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string DatabaseName, 
            int CacheSize, bool UseCommitCache, 
            bool NTAuthentication, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string UserID, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string PassWord);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(108)]
        void UseCodeUnitsPermissions(int CodeUnitID);
        /// <summary>
        /// DispId -552 is the standard dispatch id for an About box in ActiveX controls; changing
        /// it would stop the call reaching that member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-552)]
        void AboutBox();
    }
}
