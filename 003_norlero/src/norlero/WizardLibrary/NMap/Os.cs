using System;

namespace norlero.WizardLibrary.NMap
{
    /// <summary>
    /// Specifies the os of the target.
    /// </summary>
    public struct Os
    {
        /// <summary>
        /// The percentage of certainty as determined by nmap.
        /// </summary>
        public Int32 Certainty { get; set; }

        /// <summary>
        /// The friendly name of the os.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// The family of the os.
        /// </summary>
        public String Family { get; set; }

        /// <summary>
        /// The generation of the os.  May be a version or null.
        /// </summary>
        public String Generation { get; set; }
    }
}
