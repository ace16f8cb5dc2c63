/*
 * Base record for a monitored rule, such as a counter set, event log query, scheduled task or
 * process, serialized as "Threshold" through its private fields under snake-case names. Subclasses
 * copy these fields in their constructors and override Dispose(bool) to stop their own resource
 * before calling this one, which clears the fields. The DefaultValue attributes only describe
 * defaults and do not set the fields, so a new instance starts with zero, null and false.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace norlero.WizardLibrary.Service
{
    [DataContract(Name = "Threshold")]
    public class wiz_Threshold : IDisposable
    {
        /// <summary>
        /// DataMember sits on the fields, not the properties, so the serializer reads and writes
        /// the fields directly without going through the property setters.
        /// </summary>
        [DataMember(Name = "id")]
        int _Id;
        [DataMember(Name = "type")]
        wiz_ThresholdType _Type;
        [DefaultValue("1")]
        [DataMember(Name = "version")]
        wiz_ThresholdVersion _Version;
        [DefaultValue("")]
        [DataMember(Name = "name")]
        string _Name;
        [DefaultValue("")]
        [DataMember(Name = "definition")]
        string _Definition;
        [DefaultValue("")]
        [DataMember(Name = "inverse")]
        string _Inverse;
        [DefaultValue(false)]
        [DataMember(Name = "active")]
        bool _Active;
        [DefaultValue(false)]
        [DataMember(Name = "active_user")]
        bool _ActiveUser;
        [DefaultValue(true)]
        [DataMember(Name = "notify")]
        bool _Notify;

        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }

        public wiz_ThresholdType Type
        {
            set { _Type = value; }
            get { return _Type; }
        }

        public wiz_ThresholdVersion Version
        {
            set { _Version = value; }
            get { return _Version; }
        }

        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }

        public string Definition
        {
            set { _Definition = value; }
            get { return _Definition; }
        }
        public string Inverse
        {
            set { _Inverse = value; }
            get { return _Inverse; }
        }

        public bool Active
        {
            set { _Active = value; }
            get { return _Active; }
        }



        public bool ActiveUser
        {
            set { _ActiveUser = value; }
            get { return _ActiveUser; }
        }

        public bool Notify
        {
            set { _Notify = value; }
            get { return _Notify; }
        }

        [NonSerializedAttribute()]
        private bool disposed;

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
            // Guarded by disposed, so repeated calls do nothing. With disposing true the fields
            // are reset while ActiveUser keeps its value; the finalizer passes false and only sets
            // the flag.
            if (!disposed)
            {
                if (disposing)
                {
                    // Dispose managed resources.
                    _Active = false;
                    _Id = 0;
                    _Type = wiz_ThresholdType.performanceCounter;
                    _Name = string.Empty;
                    _Definition= string.Empty;
                    _Inverse = string.Empty;
                    _Version = wiz_ThresholdVersion.Normal;
                    _Notify = false;
                }

                disposed = true;
            }
        }

        /// <summary>
        /// finalizer dispose
        /// </summary>
        ~wiz_Threshold()
        {
            Dispose(false);
        }
    }
}
