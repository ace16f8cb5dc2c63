/*
 * Process-type threshold that carries only the base fields; it adds no monitoring of its own, and
 * its Dispose marks itself and defers to the base class.
 */
using System;


namespace norlero.WizardLibrary.Service
{
    /// <summary>
    /// wiz_Process
    /// </summary>
    public class wiz_Process : wiz_Threshold
    {
        private bool disposed;

        public wiz_Process()
        {
            Type = wiz_ThresholdType.process;
            Version = wiz_ThresholdVersion.Normal;
        }

        /// <summary>
        /// Copies a generic threshold's fields except Notify and forces the type to process.
        /// </summary>
        public wiz_Process(wiz_Threshold threshold)
        {
            Active = threshold.Active;
            ActiveUser = threshold.ActiveUser;
            Definition = threshold.Definition;
            Id = threshold.Id;
            Inverse = threshold.Inverse;
            Name = threshold.Name;
            Type = wiz_ThresholdType.process;
            Version = threshold.Version;
        }


    protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;

                base.Dispose(disposing);
            }
        }
    }
}
