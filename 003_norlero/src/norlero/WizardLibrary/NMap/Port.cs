using System;
using System.Net.Sockets;

namespace norlero.WizardLibrary.NMap
{
    /// <summary>
    /// Represents a port found during nmap scan.
    /// </summary>
    public struct Port
    {
        /// <summary>
        /// The port number (0-65535).
        /// </summary>
        public Int32 PortNumber { get; set; }

        /// <summary>
        /// The protocol used by the port, as defined by the <see cref="ProtocolType"/> enumeration.
        /// </summary>
        public ProtocolType Protocol { get; set; }

        /// <summary>
        /// Returns true if the port was reported as filtered by nmap.
        /// </summary>
        public bool Filtered { get; set; }

        /// <summary>
        /// The service that nmap determined was running on the port.  May be null.
        /// </summary>
        public Service Service { get; set; }
    }
}
