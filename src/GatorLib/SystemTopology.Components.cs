/*
 * Exposes keypad, RenvetiaOTC, SignalPlus and general component lists as get-only properties, so
 * the references cannot be reassigned, though their contents can change.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace GatorLib
{
    public partial class SystemTopology
    {

        public List<SystemComponentKeypad> Keypads { get; }

        public List<SystemComponentRenvetiaOTC> RenvetiaOTC { get;}

        public List<SystemComponentSignalPlus> SignalPlus { get; }

        public List<SystemComponent> Components { get; }

    }
}
