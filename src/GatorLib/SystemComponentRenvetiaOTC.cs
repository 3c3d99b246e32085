using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A class representing an Renvetia OTC component.
    /// </summary>
    public partial class SystemComponentRenvetiaOTC : SystemComponent
    {
    }
}
