/*
 * Mirrors the COM commit options for a data collector set as bit values. plaCreateOrModify (3)
 * equals plaCreateNew (1) OR plaModify (2).
 */
using System;
using System.Runtime.InteropServices;

namespace PlaLibrary
{
	[Guid("0383751F-098B-11D8-9414-505054503030"), TypeIdentifier("03837500-098b-11d8-9414-505054503030", "PlaLibrary.CommitMode")]
	public enum CommitMode
	{
		plaCreateNew = 1,
		plaModify = 2,
		plaCreateOrModify = 3,
		plaUpdateRunningInstance = 16,
		plaFlushTrace = 32,
		plaValidateOnly = 4096
	}
}
