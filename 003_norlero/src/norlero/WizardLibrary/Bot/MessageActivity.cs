using System.Collections.Generic;

namespace norlero.WizardLibrary.Bot
{
    /// <summary>
    /// A bot message: its cards travel as attachments whose Content is the card's JSON.
    /// </summary>
    public class MessageActivity
    {
        public IList<Attachment> Attachments { get; set; }
    }

    public class Attachment
    {
        public string ContentType { get; set; }
        public object Content { get; set; }
    }

    public class CardImage
    {
        public string Url { get; set; }
    }

    /// <summary>
    /// A card button. Two actions with the same type, title and value have the same hash code,
    /// which is how Database.UpdateBotMessage finds the chosen one among a card's buttons.
    /// </summary>
    public class CardAction
    {
        public string Type { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string DisplayText { get; set; }
        public object Value { get; set; }
        public bool Selected { get; set; }
        public bool Enabled { get; set; } = true;

        public override int GetHashCode()
        {
            return (Type + "\n" + Title + "\n" + Value).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is CardAction other && other.GetHashCode() == GetHashCode();
        }
    }

    public class HeroCard
    {
        public const string ContentType = "application/vnd.microsoft.card.hero";
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string Text { get; set; }
        public IList<CardImage> Images { get; set; }
        public IList<CardAction> Buttons { get; set; }
    }

    public class VideoCard
    {
        public const string ContentType = "application/vnd.microsoft.card.video";
        public IList<CardAction> Buttons { get; set; }
    }

    public class AudioCard
    {
        public const string ContentType = "application/vnd.microsoft.card.audio";
        public IList<CardAction> Buttons { get; set; }
    }
}
