/*
 * Describes the Windows Script Host shortcut object as a COM interface, so managed code can read a
 * shortcut's full path and read or set its target, arguments, description, icon, window style and
 * working directory. No member has a managed body. The runtime forwards each call to the
 * underlying COM object, and the values that are set reach the shortcut file only when Save is
 * called.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
	/// <summary>
	/// TypeIdentifier together with the GUID lets this local copy match the COM type by identity
	/// instead of by assembly. DefaultMember makes FullName the default property.
	/// </summary>
	[CompilerGenerated, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), TypeIdentifier, ComImport, DefaultMember("FullName")]
	public interface IWshShortcut
	{
		/// <summary>
		/// Each DispId must match the COM type library. Changing one would send the call to a
		/// different member or fail.
		/// </summary>
		[DispId(0)]
		string FullName
		{
			// FullName has only a getter, so a shortcut's path cannot be changed through this
			// interface.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0)][return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1001)]
		string Description
		{
			// Strings are marshaled as BSTR, the COM automation string type, in both directions.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1001)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1001)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1000)]
		string Arguments
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1000)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1000)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The getter and setter share DispId 1005. Dispatch tells them apart by whether the call
		/// is a property get or a put.
		/// </summary>
		[DispId(1005)]
		string TargetPath
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1005)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1005)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1003)]
		string IconLocation
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1003)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1003)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1006)]
		int WindowStyle
		{
			// The window style is an integer passed through unchanged. Its meaning is set by the
			// COM object and is not checked here.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1006)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1006)]
			[param: In]
			set;
		}

		[DispId(1007)]
		string WorkingDirectory
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1007)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1007)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Writes the current property values to the shortcut file.
		/// </summary>
		[DispId(2001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Save();
	}
}
