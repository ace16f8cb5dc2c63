using System;

namespace norlero.WizardLibrary.NMap
{
    /// <summary>
    /// Represents collection of ports that nmap did not scan.  
    /// </summary>
    public struct ExtraPorts
    {
        /// <summary>
        /// The number of extra ports not recorded.
        /// </summary>
        public Int32 Count { get; set; }

        /// <summary>
        /// The status of each of the ports (closed, filtered, or unfiltered).
        /// </summary>
        public String State { get; set; }
    }
}
