/*
 * Holds the signed-in user's account fields and the product entries offered for switching. Link
 * fills a wiz_User from the local database at start and from server replies, where Newtonsoft
 * matches JSON names to these properties. SaveInfo writes the fields back through
 * Database.UpdateUserInfo.
 */
using norlero.WizardLibrary;

namespace norlero
{
    /// <summary>
    /// The signed-in user, kept in the local database's UserInfo row.
    /// </summary>
    public class wiz_User
    {
        /// <summary>
        /// Empty-string defaults keep fields missing from a reply or a new object empty rather than
        /// null.
        /// </summary>
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
        public string UserID { get; set; } = "";
        public string Name { get; set; } = "";
        public string ClientID { get; set; } = "";
        public string ClientName { get; set; } = "";
        public string ProductID { get; set; } = "";
        public string ProductName { get; set; } = "";
        public string ProductType { get; set; } = "";
        public string Culture { get; set; } = "";
        public string Language { get; set; } = "";
        public int RoomID { get; set; }
        public bool ShowWelcome { get; set; }
        public bool StayConnected { get; set; }
        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// Sets eleven fields and saves at once. ShowWelcome and StayConnected keep their current
        /// values and are saved as they are.
        /// </summary>
        public void UpdateInfo(string username, string productID, string productName, string password, string clientID, string clientName, int roomID, string name, string productType, string userID, string language)
        {
            Username = username;
            ProductID = productID;
            ProductName = productName;
            Password = password;
            ClientID = clientID;
            ClientName = clientName;
            RoomID = roomID;
            Name = name;
            ProductType = productType;
            UserID = userID;
            Language = language;
            SaveInfo();
        }

        public void SaveInfo()
        {
            // Culture and IsAuthenticated are not passed, so they are never persisted. After a
            // restart IsAuthenticated starts false.
            Database.UpdateUserInfo(Username, ProductID, ProductName, Password, UserID, RoomID, Name, ShowWelcome, StayConnected, ProductType, ClientID, ClientName, Language);
        }
    }

    /// <summary>
    /// A product (client account) that the user can switch to.
    /// </summary>
    public class wiz_Product
    {
        /// <summary>
        /// An int here, while wiz_User.ClientID is a string.
        /// </summary>
        public int ClientId { get; set; }
        public string Name { get; set; } = "";
    }
}
