namespace norlero.WizardLibrary.NMap
{
    /// <summary>
    /// Represents a service found during a nmap scan.
    /// </summary>
    public struct Service
    {
        /// <summary>
        /// The name of the service (http, smb, msrpc, etc.)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The service's Product Name.  This will be null if nmap could not determine a product.
        /// </summary>
        public string Product { get; set; }

        /// <summary>
        /// The Operating System running the service as determined by nmap.  May be null.
        /// </summary>
        public string Os { get; set; }

        /// <summary>
        /// The service's version as determined by nmap.
        /// </summary>
        public string Version { get; set; }
    }
}
