using System.Collections.Generic;
using System.Net;

namespace norlero.WizardLibrary.NMap
{
    /// <summary>
    /// Represents a host found during the scan.
    /// </summary>
    public struct Host
    {
        /// <summary>
        ///  Gets or sets the IP address of the host.
        /// </summary>
        public IPAddress Address { get; set; }

        /// <summary>
        /// Gets or sets a Hostnames.
        /// </summary>
        /// <value>The Hostnames.</value>
        public IEnumerable<string> Hostnames { get; set; }

        /// <summary>
        /// Gets or sets a list of ports that were dicovered on the host.
        /// </summary>
        public IEnumerable<Port> Ports { get; set; }

        /// <summary>
        /// Gets or sets the extraports that were not in the ports list.
        /// </summary>
        /// <value>The extraports.</value>
        public IEnumerable<ExtraPorts> ExtraPorts { get; set; }

        /// <summary>
        /// Gets or sets the os matches of the host.
        /// </summary>
        public IEnumerable<Os> OsMatches { get; set; }
    }
}
