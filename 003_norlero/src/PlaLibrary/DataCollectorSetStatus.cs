/*
 * Mirrors a data collector set's COM status. The members take implicit values 0 to 4 in declared
 * order, so reordering them changes their values.
 */
using System;
using System.Runtime.InteropServices;

namespace PlaLibrary
{
	[Guid("0383750A-098B-11D8-9414-505054503030"), TypeIdentifier("03837500-098b-11d8-9414-505054503030", "PlaLibrary.DataCollectorSetStatus")]
	public enum DataCollectorSetStatus
	{
		plaStopped,
		plaRunning,
		plaCompiling,
		plaPending,
		plaUndefined
	}
}
