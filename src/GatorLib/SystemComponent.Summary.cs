using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A class representing a generic system component that has no reference to a GatorPro2 component
    /// </summary>
    public abstract partial class SystemComponent
    {
    }
}
