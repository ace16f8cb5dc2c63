using System;
using System.Runtime.InteropServices;

namespace PlaLibrary
{
	/// <summary>
	/// The performance logs and alerts data collector set, with only the members that
	/// wiz_Collector calls; late-bound through IDispatch. `new DataCollectorSet()` creates the
	/// COM class, which exists on Windows only.
	/// </summary>
	[ComImport, Guid("03837520-098B-11D8-9414-505054503030"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), CoClass(typeof(DataCollectorSetClass))]
	public interface DataCollectorSet
	{
		DataCollectorCollection DataCollectors { get; }
		DataCollectorSetStatus Status { get; }
		object Commit([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string server, [In] CommitMode mode);
		void Delete();
		void start([In] bool synchronous);
		void Stop([In] bool synchronous);
		void SetXml([In, MarshalAs(UnmanagedType.BStr)] string xml);
		void Query([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.BStr)] string server);
	}

	[ComImport, Guid("03837502-098B-11D8-9414-505054503030"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface DataCollectorCollection
	{
		void Clear();
	}

	[ComImport, Guid("03837521-098B-11D8-9414-505054503030")]
	public class DataCollectorSetClass
	{
	}
}
