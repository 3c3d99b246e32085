/*
 * Bridges .NET subscription to the COM connection point for the Printed event. add_Printed finds
 * the connection point on first use, advises a new sink helper for each handler, and keeps every
 * sink together with its cookie in a list. remove_Printed unadvises the first sink whose delegate
 * equals the handler. Once the last sink is gone it releases the connection point, so the next add
 * runs Init again. Both methods hold a lock on the provider instance.
 */
namespace bpac
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class IPrintEvents_EventProvider : IPrintEvents_Event, IDisposable
    {
        //
        // Fields
        //
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        //
        // Methods
        //
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // The connection point is looked up by this fixed interface id; Init also starts a
            // fresh empty sink list.
            Guid guid = new Guid("D02892DA-2FB4-42C7-AA62-1EA5A96DAF56");
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint)connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        //
        // Methods
        //
        public void add_Printed(IPrintEvents_PrintedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // A null connection point means either first use or that remove_Printed released
                // it after the last handler.
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Each handler gets its own sink, so adding the same handler twice advises twice
                // and needs two removals.
                IPrintEvents_SinkHelper iPrintEvents_SinkHelper = new IPrintEvents_SinkHelper();
                int cookie = 0;
                // The cookie returned by Advise is kept on the sink because Unadvise needs it to
                // detach exactly that sink.
                this.m_ConnectionPoint.Advise(iPrintEvents_SinkHelper, out cookie);
                iPrintEvents_SinkHelper.m_dwCookie = cookie;
                iPrintEvents_SinkHelper.m_PrintedDelegate = handler;
                this.m_aEventSinkHelpers.Add(iPrintEvents_SinkHelper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        public void remove_Printed(IPrintEvents_PrintedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        while (true)
                        {
                            // The scan stops at the first match, so only one subscription of a
                            // repeated handler is removed per call.
                            IPrintEvents_SinkHelper iPrintEvents_SinkHelper = (IPrintEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                            if (iPrintEvents_SinkHelper.m_PrintedDelegate != null && iPrintEvents_SinkHelper.m_PrintedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(iPrintEvents_SinkHelper.m_dwCookie);
                                // count was read before RemoveAt, so count <= 1 means the removed
                                // sink was the only one; with two sinks, the first removal keeps
                                // the connection point.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            if (++index >= count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        public IPrintEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Invokes a non-public instance Finalize method found by reflection, then tells the
            // runtime not to finalize this object again.
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
