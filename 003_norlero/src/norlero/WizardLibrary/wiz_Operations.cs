/*
 * Keeps the program's operation names as string constants in one place. Because they are const,
 * their values are compiled into every caller, so changing one requires rebuilding those callers.
 */
namespace norlero.WizardLibrary
{
    public static class wiz_Operations
    {
        public const string Home = "home";
        public const string Chat = "chat";
        /// <summary>
        /// The value is "helprequest", not the lowercase member name as with the other constants.
        /// </summary>
        public const string Schedule = "helprequest";
        public const string Supports = "supports";
        public const string Device = "device";
        public const string Tools = "tools";
        public const string RemoteSupport = "remotesupport";
        public const string Account = "account";
        public const string Settings = "settings";
        public const string About = "about";
        public const string AutoLogin = "autologin";
        public const string Call = "call";
        public const string TicketDetails = "ticketdetails";
    }
}
