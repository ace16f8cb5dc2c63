using System.Collections.Generic;
using System.Net;

namespace norlero.WizardLibrary.NMap
{
    /// <summary>
    /// Specifies the target(s) of the scan.
    /// </summary>
    public struct Target
    {
        /// <summary>
        /// A default(Target) holds null here, so its ToString returns null.
        /// </summary>
        private readonly string _target;

        /// <summary>
        /// Initializes a new instance of the <see cref="Target"/> structure
        /// using the target specified.  This can be a single IP, a range, 
        /// a subnet, or a hostname (i.e. 192.168.0.117, 10.0.0.73-81, 192.168.0.0/16).
        /// </summary>
        /// <param name="target">The target of the scan.</param>
        public Target(string target)
        {
            _target = target;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Target"/> structure
        /// using an <see cref="IPAddress"/>.
        /// </summary>
        /// <param name="target">An <see cref="IPAddress"/> that represents the target of the scan.</param>
        public Target(IPAddress target)
        {
            // A null address throws NullReferenceException.
            _target = target.ToString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Target"/> structure
        /// using a list of <see cref="IPAddress"/> instances.
        /// </summary>
        /// <param name="target">A collection of <see cref="IPAddress"/> instances that represents the target of the scan.</param>
        public Target(IEnumerable<IPAddress> target)
        {
            _target = string.Join(" ", target);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Target"/> structure
        /// using a collection of <see cref="string"/> representing the ranges or ip addresses to scan.
        /// </summary>
        /// <param name="targets">The collection of targets to scan.  These can be single IP, a range, 
        /// a subnet, or a hostname (i.e. 192.168.0.117, 10.0.0.73-81, 192.168.0.0/16).</param>
        public Target(IEnumerable<string> targets)
        {
            // Entries are joined unchanged with spaces, so each entry must be a single target
            // without embedded separators.
            _target = string.Join(" ", targets);
        }

        /// <summary>
        /// Returns the target specified.
        /// </summary>
        public override string ToString()
        {
            return _target;
        }
    }
}
