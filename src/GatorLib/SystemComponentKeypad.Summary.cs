using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A class representing a keypad in the system
    /// </summary>
    public partial class SystemComponentKeypad : SystemComponent
    {
    }
}
