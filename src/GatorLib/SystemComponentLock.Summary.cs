using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A class that represents a lock (the real physical lock mechanism, NOT the profile lock).
    /// </summary>
    public partial class SystemComponentLock : SystemComponent
    {
    }
}
