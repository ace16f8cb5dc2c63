/*
 * Embeds only the parts of the Windows Update Agent COM API this program declares: checking and
 * enabling the automatic updates service, and searching for updates. A searcher exposes settable
 * ServerSelection and Online properties. Search takes a criteria string and returns an
 * ISearchResult that exposes an UpdateCollection. IUpdate gives a title, the last deployment
 * change time and a collection of KB article IDs.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WUApiLib
{
	/// <summary>
	/// Has no Guid attribute, so it is matched by the scope and name given in TypeIdentifier. The
	/// values 0 to 3 follow declaration order.
	/// </summary>
	[TypeIdentifier("b596cc9f-56e5-419e-a622-e01bb457431e", "WUApiLib.ServerSelection")]
	public enum ServerSelection
	{
		ssDefault,
		ssManagedServer,
		ssWindowsUpdate,
		ssOthers
	}

	[CompilerGenerated, Guid("673425BF-C082-4C7C-BDFD-569464B8E0CE"), TypeIdentifier, ComImport]
	public interface IAutomaticUpdates
	{
		/// <summary>
		/// Large DispIds such as 1610743814 are the dispatch numbers from the type library. They
		/// must stay exactly as they are for calls to reach the right member.
		/// </summary>
		[DispId(1610743814)]
		bool ServiceEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743814)]
			get;
		}

		/// <summary>
		/// ServiceEnabled has only a getter, so this method is the only way here to turn the
		/// service on.
		/// </summary>
		[DispId(1610743815), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void EnableService();
	}

	[CompilerGenerated, TypeIdentifier, Guid("D40CFF62-E08C-4498-941A-01E25F0FD33C"), ComImport]
	public interface ISearchResult
	{
		[DispId(1610743811)]
		UpdateCollection Updates
		{
			// Comes back as a COM interface pointer wrapped as UpdateCollection.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743811)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	[CompilerGenerated, TypeIdentifier, Guid("6A92B07A-D821-4682-B423-5C805022CC4D"), ComImport, DefaultMember("Title")]
	public interface IUpdate
	{
		/// <summary>
		/// DispId 0 together with DefaultMember makes Title the default value of an update.
		/// </summary>
		[DispId(0)]
		string Title
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0)][return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610743830)]
		DateTime LastDeploymentChangeTime
		{
			// The COM date value is marshaled into a DateTime.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743830)]
			get;
		}

		[DispId(1610743848)]
		StringCollection KBArticleIDs
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743848)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	[CompilerGenerated, Guid("8F45ABF1-F9AE-4B95-A933-F0F66E5056EA"), TypeIdentifier, ComImport]
	public interface IUpdateSearcher
	{
		[DispId(1610743815)]
		ServerSelection ServerSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743815)]
			get;
			// [In] marks the value as passed only into the COM object.
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743815)]
			[param: In]
			set;
		}

		[DispId(1610743821)]
		bool Online
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743821)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610743821)]
			[param: In]
			set;
		}

		/// <summary>
		/// The criteria string is passed in as a BSTR. The result is an interface pointer wrapped
		/// as ISearchResult.
		/// </summary>
		[DispId(1610743820), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
		ISearchResult Search([In, MarshalAs(UnmanagedType.BStr)] string criteria);
	}

	/// <summary>
	/// Embedded COM collection of updates; no member of it is called.
	/// </summary>
	[CompilerGenerated, Guid("07F7438C-7709-4CA5-B518-91279288134E"), TypeIdentifier, ComImport]
	public interface UpdateCollection
	{
	}

	/// <summary>
	/// Embedded COM collection of strings; no member of it is called.
	/// </summary>
	[CompilerGenerated, Guid("EFF90582-2DDC-480F-A06D-60F3FBC362C3"), TypeIdentifier, ComImport]
	public interface StringCollection
	{
	}
}
