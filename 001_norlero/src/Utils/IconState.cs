/*
 * Lists three icon display states, with Normal set explicitly to zero.
 */
namespace norlero.Utils
{
	public enum IconState
	{
		Normal = 0,
		Shadow,
		Blinking
	}
}
