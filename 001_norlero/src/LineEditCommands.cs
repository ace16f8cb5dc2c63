/*
 * Holds one string constant in a static class of command names.
 */
namespace norlero
{
    public static class LineEditCommands
    {
        public const string MeoWallet = "meowallet";
    }
}
