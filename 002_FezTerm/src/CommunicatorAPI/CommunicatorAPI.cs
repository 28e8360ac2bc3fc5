/*
 * Declares COM interfaces and an enum that the runtime matches to Communicator types by GUID or
 * type identifier. Each getter reaches the COM object through its DispId.
 */
namespace CommunicatorAPI
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	[ComImport, TypeIdentifier, Guid("E7479A0F-BB19-44A5-968F-6F41D93EE0BC")]
	public interface IMessengerContact
	{
		/// <summary>
		/// This indexer is exposed to COM as PhoneNumber. It takes a phone type and returns that
		/// number as a string.
		/// </summary>
		[IndexerName("PhoneNumber")]
		string this[[In] MPHONE_TYPE PhoneType] { [DispId(0x608)] [return: MarshalAs(UnmanagedType.BStr)] get; }
	}

	[ComImport, Guid("2E50547C-A8AA-4F60-B57E-1F414711007B"), TypeIdentifier]
	public interface IMessengerService
	{
		string MySigninName { [DispId(0x888)] [return: MarshalAs(UnmanagedType.BStr)] get; }
	}

	[ComImport, Guid("2E50547B-A8AA-4F60-B57E-1F414711007B"), TypeIdentifier, DefaultMember("Item")]
	public interface IMessengerServices : IEnumerable
	{
		/// <summary>
		/// The service is returned as an untyped IDispatch object.
		/// </summary>
		object PrimaryService { [DispId(0x880)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
	}

	[TypeIdentifier("2b317e1d-50e5-4f5e-a3a4-fb85206eda48", "CommunicatorAPI.MPHONE_TYPE")]
	public enum MPHONE_TYPE
	{
		/// <summary>
		/// ALL is -1, outside the 0 to 3 range of the single types.
		/// </summary>
		MPHONE_TYPE_ALL = -1,
		MPHONE_TYPE_CUSTOM = 3,
		MPHONE_TYPE_HOME = 0,
		MPHONE_TYPE_MOBILE = 2,
		MPHONE_TYPE_WORK = 1
	}
}
