using System;
using System.Runtime.InteropServices;
using Interop.ABExtensionInterfaces;

namespace Interop.ARPresentationLayer
{
	/// <summary>
	/// Outgoing event interface of the contact categorize object. It carries no events, so the
	/// sink helper implements it with no members.
	/// </summary>
	[ComImport, Guid("916B3E33-8641-45CC-A8F8-633052AD6152"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IContactCategorizeEvents
	{
	}

	[ComVisible(false), ComEventInterface(typeof(_IContactCategorizeEvents), typeof(_IContactCategorizeEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _IContactCategorizeEvents_Event
	{
	}

	[ComImport, Guid("5766B16D-97DF-46D6-AB69-75337C170633"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _ICustomerCategorizeEvents
	{
	}

	[ComVisible(false), ComEventInterface(typeof(_ICustomerCategorizeEvents), typeof(_ICustomerCategorizeEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _ICustomerCategorizeEvents_Event
	{
	}

	/// <summary>
	/// Coclass interfaces: each carries the GUID of its class's default interface.
	/// </summary>
	[ComImport, Guid("C83C3EB0-F468-4D21-88FE-1EEA370B1607"), CoClass(typeof(CustomerCategorizeClass))]
	public interface CustomerCategorize : ICategorizeContact, _ICustomerCategorizeEvents_Event
	{
	}

	[ComImport, Guid("C83C3EB0-F468-4D21-88FE-1EEA370B1607"), CoClass(typeof(ContactCategorizeClass))]
	public interface ContactCategorize : ICategorizeContact, _IContactCategorizeEvents_Event
	{
	}

	[ComImport, Guid("E03BAA9E-8AA7-49FA-90A9-2F22A731AE04"), CoClass(typeof(CQuickAddCustomerClass))]
	public interface CQuickAddCustomer : ICQuickAddCustomer
	{
	}
}
