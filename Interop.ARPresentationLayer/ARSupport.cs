/*
 * Declares COM interop wrappers for the customer and contact categorize components and the
 * quick-add customer component, whose extern members are implemented by the runtime and dispatched
 * to the COM object by DispId. The two categorize event interfaces each get a sink helper and an
 * event provider. A provider takes an RCW object and treats it as an IConnectionPointContainer.
 * Its Init looks up the connection point for the provider's event interface GUID and creates an
 * empty sink list. Until Init runs, m_ConnectionPoint and m_aEventSinkHelpers stay null.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Interop.ABExtensionInterfaces;
using Interop.tsComUtils;

namespace Interop.ARPresentationLayer
{ 
	/// <summary>
	/// Sink object for _IContactCategorizeEvents; FHidden keeps it out of type library browsing,
	/// and ClassInterfaceType.None gives it no generated class interface.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class _IContactCategorizeEvents_SinkHelper : _IContactCategorizeEvents
	{
		/// <summary>
		/// Holds the connection cookie for this sink; the constructor starts it at zero.
		/// </summary>
		public int m_dwCookie;

		internal _IContactCategorizeEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	/// <summary>
	/// Connects managed handlers for contact categorize events to the COM object's connection
	/// point.
	/// </summary>
	internal sealed class _IContactCategorizeEvents_EventProvider : Interop.ARPresentationLayer._IContactCategorizeEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Sink helpers for this provider, created empty by Init.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			// Identifies the event interface whose connection point is requested; if the container
			// has no such point, FindConnectionPoint fails and the failure surfaces as an
			// exception.
			Guid g = new Guid("916b3e33-8641-45cc-a8f8-633052ad6152");
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public _IContactCategorizeEvents_EventProvider(Object RCWObject)
		{
			// The cast throws InvalidCastException when the object is not a connection point
			// container; a null argument passes through and is stored as null.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWObject;
		}

		public void Dispose()
		{
			// Finds the non-public instance Finalize method by reflection, including inherited
			// ones, and runs it now rather than waiting for the garbage collector.
			GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			// Finalization already ran in the previous step, so the collector is told not to run
			// it again for this object.
			System.GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink object for _ICustomerCategorizeEvents, with the same hidden, interface-less setup as
	/// the contact sink.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class _ICustomerCategorizeEvents_SinkHelper : _ICustomerCategorizeEvents
	{
		public int m_dwCookie;

		internal _ICustomerCategorizeEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	/// <summary>
	/// Same pattern as the contact provider, bound to the customer categorize event interface.
	/// </summary>
	internal sealed class _ICustomerCategorizeEvents_EventProvider : Interop.ARPresentationLayer._ICustomerCategorizeEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			// A different GUID from the contact provider, so the two providers attach to separate
			// connection points.
			Guid g = new Guid("5766b16d-97df-46d6-ab69-75337c170633");
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public _ICustomerCategorizeEvents_EventProvider(Object RCWObject)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWObject;
		}

		public void Dispose()
		{
			GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// ComSourceInterfaces takes a null-separated list of event interface names ending in a double
	/// null, so this class sources only _ICustomerCategorizeEvents.
	/// </summary>
	[ComImport, Guid("BC03BDAB-6699-49F7-92A1-4592A62DC520"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Interop.ARPresentationLayer._ICustomerCategorizeEvents\0\0")]
	public class CustomerCategorizeClass : ICategorizeContact, CustomerCategorize, _ICustomerCategorizeEvents_Event
	{
		[DispId(1)]
		public extern virtual bool IsCategorized
		{
		   [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		   get;
		}

		[DispId(2)]
		public extern virtual string Label
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The collection is marshalled as a COM interface pointer and passed in only.
		/// </summary>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetPrefill([In, MarshalAs(UnmanagedType.Interface)] PairCollection pProperties);

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool CanCategorize();

		[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool DoCategorization();
	}

	/// <summary>
	/// A dual interface, so callers can reach its members through both vtable and IDispatch calls
	/// by DispId.
	/// </summary>
	[ComImport, Guid("E03BAA9E-8AA7-49FA-90A9-2F22A731AE04"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ICQuickAddCustomer
	{
		/// <summary>
		/// The customer ID is marshalled as a BSTR, and the four file numbers are passed in by
		/// value as unsigned 32-bit integers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		void DoValidation([In, MarshalAs(UnmanagedType.BStr)] string customerID, [In] uint armFileNum, [In] uint arsFileNum, [In] uint glmFileNum, [In] uint txmFileNum);

		[DispId(2)]
		bool CustomerValidationSuccessful
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
			get;
		}

		[DispId(3)]
		bool CustomerWasAddedSuccessfully
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
			get;
		}
	}

	/// <summary>
	/// Declares no ComSourceInterfaces, so this class exposes no COM events.
	/// </summary>
	[ComImport, Guid("EB0109DC-F23A-4B43-93B8-FD7FD1D0BFDF"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class CQuickAddCustomerClass : ICQuickAddCustomer, CQuickAddCustomer
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
		public virtual extern void DoValidation([In, MarshalAs(UnmanagedType.BStr)] string customerID, [In] uint armFileNum, [In] uint arsFileNum, [In] uint glmFileNum, [In] uint txmFileNum);

		[DispId(2)]
		public extern virtual bool CustomerValidationSuccessful
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
			get;
		}

		[DispId(3)]
		public extern virtual bool CustomerWasAddedSuccessfully
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
			get;
		}
	}



	/// <summary>
	/// Shares the customer class's members and DispIds but has its own CLSID and sources
	/// _IContactCategorizeEvents.
	/// </summary>
	[ComImport, Guid("F1EE6179-4478-4DA2-99FA-501C4010438B"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Interop.ARPresentationLayer._IContactCategorizeEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ContactCategorizeClass : ICategorizeContact, ContactCategorize, _IContactCategorizeEvents_Event
	{
		[DispId(1)]
		public extern virtual bool IsCategorized
		{
		   [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		   get;
		}

		[DispId(2)]
		public extern virtual string Label
		{
		   // The returned BSTR is converted to a managed string.
		   [return: MarshalAs(UnmanagedType.BStr)]
		   [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		   get;
		}

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetPrefill([In, MarshalAs(UnmanagedType.Interface)] PairCollection pProperties);

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool CanCategorize();

		[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool DoCategorization();
	}
}
