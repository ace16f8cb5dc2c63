using System.Collections.Generic;
using System.Management;
using System.Runtime.Serialization;


namespace norlero.WizardLibrary.Service
{
    /// <summary>
    /// Signature that threshold monitors use to report an event: a severity, the threshold id,
    /// key/value details, an XML payload and a text description.
    /// </summary>
    public delegate void ServiceEventHandler(wiz_Notification.SeverityLevel eLevel, int thresholdId, Dictionary<string, string> details, string xml, string description);

    /// <summary>
    /// Kinds of threshold source. The EnumMember values are the serialized text, so renaming a
    /// member does not change its wire form, but changing a Value string does.
    /// </summary>
    [DataContract]
    public enum wiz_ThresholdType
    {
        /// <summary>
        /// Explicit numbering starts at 1, so a default (zero) wiz_ThresholdType matches no named
        /// member.
        /// </summary>
        [EnumMember(Value = "performanceCounter")]
        performanceCounter = 1,

        [EnumMember(Value = "logQuery")]
        logQuery = 2,

        [EnumMember(Value = "process")]
        process = 3,

        [EnumMember(Value = "task")]
        task = 4,

    }

    /// <summary>
    /// Direction of a threshold. Normal and Inverse are named opposites. Like wiz_ThresholdType,
    /// the type has no zero member, so default(wiz_ThresholdVersion) is unnamed.
    /// </summary>
    [DataContract]
    public enum wiz_ThresholdVersion
    {
        [EnumMember(Value = "normal")]
        Normal = 1,

        [EnumMember(Value = "inverse")]
        Inverse = 2,
    }
}

namespace norlero.WizardLibrary
{
    /// <summary>
    /// Numeric values 0 to 3 line up with the error-control levels Windows uses for a service. Keep
    /// them unchanged if they are written as numbers to a service setting.
    /// </summary>
    public enum ServiceError
    {
        /// <summary>
        /// The startup is to ignore.
        /// </summary>
        Ignore = 0,
        /// <summary>
        /// The startup is to normal.
        /// </summary>
        Normal = 1,
        /// <summary>
        /// The startup is to severe.
        /// </summary>
        Severe = 2,
        /// <summary>
        /// The startup is to critical.
        /// </summary>
        Critical = 3,
    }
    /// <summary>
    /// Values 0 to 4 follow the Windows service start types, from boot start through disabled.
    /// Renumbering would pass a different start type to anything that takes the number.
    /// </summary>
    public enum ServiceBootFlag
    {
        /// <summary>
        /// The kernel that started during kernel loading.
        /// </summary>
        Start = 0,
        /// <summary>
        /// The kernel that started during kernel initialization.
        /// </summary>
        SystemStart = 1,
        /// <summary>
        /// The system (to the service control manager) during system startup.
        /// </summary>
        AutoStart = 2,
        /// <summary>
        /// The service control manager when a process calls the StartService
        /// </summary>
        DemandStart = 3,
        /// <summary>
        /// A service that cannot be started,
        /// </summary>
        Disabled = 4,
    };
}
