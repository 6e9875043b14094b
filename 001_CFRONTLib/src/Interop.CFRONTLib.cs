namespace CFRONTLib
{
    #region Interop Type CFRONTLib._DCFRONTEvents_SinkHelper
    /// <summary>
    /// Interop SinkHelper for Interop Type CFRONTLib._DCFRONTEvents
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(
        global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _DCFRONTEvents_SinkHelper : _DCFRONTEvents
    {
        /// <summary>
        /// Connection cookie for this sink's subscription; 0 means the sink is not yet advised on a
        /// connection point.
        /// </summary>
        public int m_dwCookie;

        internal _DCFRONTEvents_SinkHelper() { this.m_dwCookie = 0; }

    }
    #endregion

    #region Interop Type CFRONTLib._DCFRONTEvents_EventProvider
    /// <summary>
    /// Interop EventProvider for Interop Type CFRONTLib._DCFRONTEvents
    /// </summary>
    sealed partial class _DCFRONTEvents_EventProvider : _DCFRONTEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            System.Guid guid;
            guid = new System.Guid(new byte[16] {226,213,120,159,179,161,207,17,175,159,0,3,15,128,71,215});
            // Asks the component for the connection point of the event interface identified by the
            // GUID above.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pConnectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pConnectionPoint;
            // Sink list is created only here, so it stays null until Init has run.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Only stores the container; the connection point is looked up later by Init, so
        /// construction makes no COM calls.
        /// </summary>
        public _DCFRONTEvents_EventProvider(System.Object RCWObj)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWObj;
        }

        public void Dispose()
        {
            // Calls the class's Finalize before suppressing finalization, so that cleanup is not
            // run a second time by the GC.
            this.Finalize();
            global::System.GC.SuppressFinalize(this);
        }

    }
    #endregion

}
