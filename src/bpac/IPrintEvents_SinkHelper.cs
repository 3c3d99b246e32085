/*
 * Acts as the COM event sink: the provider advises one instance per handler, and each Printed call
 * from COM forwards the job count and data to that handler.
 */
namespace bpac
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None), ComVisibleAttribute(true)]
    public sealed class IPrintEvents_SinkHelper : IPrintEvents
    {
        //
        // Fields
        //
        public IPrintEvents_PrintedEventHandler m_PrintedDelegate;
        public int m_dwCookie;

        //
        // Implemented Methods
        //
        public void Printed(int nJobCount, object data)
        {
            if (m_PrintedDelegate != null)
            {
                m_PrintedDelegate(nJobCount, data);
                return;
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly, such as the provider, can
        /// create sinks.
        /// </summary>
        internal IPrintEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_PrintedDelegate = null;
        }
    }
}
