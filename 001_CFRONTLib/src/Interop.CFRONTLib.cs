/*
 * Declares the COM interop types behind an ActiveX component's events: an event dispinterface with
 * no members, its managed event interface, a coclass interface that combines the dispatch
 * interface with that event interface, and the sink-helper and event-provider classes that the
 * runtime pairs with them. The provider holds the wrapped COM object as an
 * IConnectionPointContainer and keeps a list of sink helpers. Disposing the provider unadvises
 * each listed sink by its cookie and then releases the connection point.
 */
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
        /// Connection-point cookie that Finalize passes to Unadvise for this sink; it stays zero
        /// until something assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, so only code in this assembly can create sink helpers.
        /// </summary>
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
        /// <summary>
        /// Sink helpers whose cookies Finalize unadvises; it is read while the monitor on this
        /// provider is held.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            System.Guid guid;
            guid = new System.Guid(new byte[16] {226,213,120,159,179,161,207,17,175,159,0,3,15,128,71,215});
            // Asks the container for the connection point that matches the event interface id in
            // guid, which is passed by reference as the ComTypes signature requires.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pConnectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _DCFRONTEvents_EventProvider(System.Object RCWObj)
        {
            // The cast throws InvalidCastException if the wrapped object does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWObj;
        }

        public void Dispose()
        {
            // Runs the unadvise-and-release cleanup first, then tells the garbage collector not to
            // finalize this instance.
            this.Finalize();
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink from the connection point and releases it; errors are swallowed,
        /// as the runtime's generated event providers do.
        /// </summary>
        public void Finalize()
        {
            // Locks on this provider so the cleanup does not overlap other code that locks the
            // same instance.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_DCFRONTEvents_SinkHelper sink in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    }
                    // Decrements the wrapper's reference count on the connection point once every
                    // sink has been unadvised.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Exit sits in finally, paired with the Enter above, so the lock is released even
                // when an exception was swallowed.
                System.Threading.Monitor.Exit(this);
            }
        }

    }
    #endregion

    /// <summary>
    /// The coclass interface of C/FRONT: what `new CFRONTClass()` is declared through.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9F78D5E1-A1B3-11CF-AF9F-00030F8047D7")]
    [System.Runtime.InteropServices.CoClass(typeof(CFRONTClass))]
    public interface CFRONT : _DCFRONT, _DCFRONTEvents_Event
    {
    }

    /// <summary>
    /// The event dispinterface of C/FRONT; the type library declares no events on it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9F78D5E2-A1B3-11CF-AF9F-00030F8047D7")]
    [System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.InterfaceType(((short)(2)))]
    public interface _DCFRONTEvents
    {
    }

    /// <summary>
    /// The managed event interface of _DCFRONTEvents, served by _DCFRONTEvents_EventProvider.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterface(typeof(_DCFRONTEvents), typeof(_DCFRONTEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibType(((short)(16)))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface _DCFRONTEvents_Event
    {
    }

}
