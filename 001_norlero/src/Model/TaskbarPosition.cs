/*
 * Lists taskbar edges, with Unknown set to -1 and below Left.
 */
namespace norlero.Model
{
    public enum TaskbarPosition
    {
        Unknown = -1,
        Left,
        Top,
        Right,
        Bottom,
    }
}
