using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A class representing a Signal Plus box in the lock system
    /// </summary>
    public partial class SystemComponentSignalPlus : SystemComponent
    {
    }
}
