/*
 * A message record serialized by DataContract; the ten DataMember properties travel. _message_date
 * has no DataMember, so it is left out of the contract and starts as the time the object was
 * created.
 */
using System;
using System.Runtime.Serialization;

namespace norlero.WizardLibrary.Serialization
{
    /// <summary>
    /// A chat, system, bot, file or snippet message as the Events table keeps it.
    /// </summary>
    [DataContract]
    public class wiz_Message
    {
        /// <summary>
        /// DataContractSerializer writes enum values by member name, so renaming a member changes
        /// the stored form.
        /// </summary>
        public enum MessageType { Chat, System, Bot, File, Snippet }

        [DataMember] public int localID { get; set; }
        [DataMember] public int conversationID { get; set; }
        [DataMember] public string message { get; set; }
        [DataMember] public string message_date { get; set; }
        [DataMember] public string message_from { get; set; }
        [DataMember] public bool message_sent { get; set; }
        [DataMember] public MessageType message_type { get; set; }
        [DataMember] public bool senderIsAgent { get; set; }
        [DataMember] public string fileId { get; set; }
        [DataMember] public long fileSize { get; set; }

        public DateTime _message_date { get; set; } = DateTime.Now;
    }
}
