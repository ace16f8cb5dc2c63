/*
 * Data-contract record of one alert raised by a threshold: the threshold, severity, time, raw
 * event XML, description, details and related ids. Each property is serialized under the short
 * name given in its DataMember. The constructor gives each property except Notify an empty or zero
 * value, with Severity set to Warning and Time to the current local time. Dispose resets most
 * properties to those values and sets Details to null; the class holds no unmanaged resource.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace norlero.WizardLibrary.Service
{
    /// <summary>
    /// The wire names are the DataMember names, not the property names; for example, Time is
    /// written as dtTime.
    /// </summary>
    [DataContract(Name = "Notification")]
    public class wiz_Notification : IDisposable
    {
        [NonSerializedAttribute()]
        private bool disposed;

        [DataMember(Name = "id")]
        public long Id { get; set; }
        [DataMember(Name = "thresholdId")]
        public int ThresholdId { get; set; }
        [DataMember(Name = "sourceThresholdId")]
        public int SourceThresholdId { get; set; }
        [DataMember(Name = "sType")]
        public string Type { get; set; }
        [DataMember(Name = "ThresholdVersion")]
        public wiz_ThresholdVersion ThresholdVersion { get; set; }
        [DataMember(Name = "sCategory")]
        public string Category { get; set; }
        /// <summary>
        /// Written through SeverityLevel's EnumMember values, so Critical appears as lowercase
        /// "critical" and the other levels are capitalised.
        /// </summary>
        [DataMember(Name = "eSeverity")]
        public SeverityLevel Severity { get; set; }
        [DataMember(Name = "dtTime")]
        public DateTime Time { get; set; }
        [DataMember(Name = "xml")]
        public string xml { get; set; }
        [DataMember(Name = "user")]
        public string User { get; set; }
        [DataMember(Name = "TicketId")]
        public int TicketId { get; set; }
        [DataMember(Name = "SupportId")]
        public int SupportId { get; set; }
        [DataMember(Name = "Description")]
        public string Description { get; set; }
        [DataMember(Name = "EventRecordId")]
        public int EventRecordId { get; set; }
        [DataMember(Name = "dicDetails")]
        public Dictionary<string, string> Details { get; set; }
        [DataMember(Name = "UpTime")]
        public int UpTime { get; set; }
        [DataMember(Name = "notify")]
        public bool Notify { get; set; }

        /// <summary>
        /// Time is stamped with DateTime.Now at construction, not when the event happened, until a
        /// caller overwrites it.
        /// </summary>
        public wiz_Notification()
        {
            Id = 0;
            ThresholdId = 0;
            SourceThresholdId = 0;
            Type = string.Empty;
            ThresholdVersion = wiz_ThresholdVersion.Normal;
            Category = string.Empty;
            Severity = SeverityLevel.Warning;
            Time = DateTime.Now;
            xml = string.Empty;
            User = string.Empty;
            TicketId = 0;
            SupportId = 0;
            Description = string.Empty;
            EventRecordId = 0;
            Details = new Dictionary<string, string>();
            UpTime = 0;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            //Dispose of unmanaged resources.
            Dispose(true);
            //Suppress finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The body runs once. With disposing true, SourceThresholdId and Notify keep their
            // values and Details becomes null, so code reading Details after Dispose must handle
            // null. From the finalizer, nothing is reset.
            if (!disposed)
            {
                if (disposing)
                {
                    // Dispose managed resources.
                    Id = 0;
                    ThresholdId = 0;
                    Type = string.Empty;
                    ThresholdVersion = wiz_ThresholdVersion.Normal;
                    Category = string.Empty;
                    Severity = SeverityLevel.Warning;
                    Time = DateTime.Now;
                    xml = string.Empty;
                    User = string.Empty;
                    TicketId = 0;
                    SupportId = 0;
                    Description = string.Empty;
                    EventRecordId = 0;
                    Details = null;
                    UpTime = 0; 
                }

                disposed = true;
            }
        }

        /// <summary>
        /// finalizer dispose
        /// </summary>
        ~wiz_Notification()
        {
            Dispose(false);
        }
        #region Enumerator

        /// <summary>
        /// Critical and Error are explicitly 1 and 2, and the rest follow as 3, 4 and 5, the
        /// Windows event levels that wiz_EventLog casts to this type.
        /// </summary>
        public enum SeverityLevel
        {
            [EnumMember(Value = "critical")]Critical = 1,
            [EnumMember(Value = "Error")] Error = 2,
            [EnumMember(Value = "Warning")] Warning,
            [EnumMember(Value = "Informational")] Informational,
            [EnumMember(Value = "Verbose")] Verbose
        }

        #endregion Enumerator


    }
}
